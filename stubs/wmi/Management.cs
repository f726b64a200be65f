// Stand-in for WMI (System.Management), the Windows management service that Mono's System.Management leaves
// unimplemented. Only what License.getMachineCode (CyraRa.Utility) reaches: a scope, a query by class name, a
// searcher, its collection and enumerator, and an object's properties by name, with the types and signatures the
// compiled callers bind to. In root\cimv2 the class Win32_DiskDrive answers one object per disk of this machine, in
// name order: each block device under /sys/block that has a device behind it (no loop, ram or other virtual
// device), with DeviceID \\.\PHYSICALDRIVE<n> and SerialNumber read from its serial file (empty when it has none).
// Any other class answers no objects.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
	public class ManagementScope
	{
		internal string mPath;

		public ManagementScope(string path)
		{
			mPath = path;
		}

		/// <summary>
		/// The namespaces are this machine's own, so there is nothing to connect to.
		/// </summary>
		public void Connect()
		{
		}
	}

	public class ObjectQuery
	{
		internal string mClassName;
	}

	public class SelectQuery : ObjectQuery
	{
		public SelectQuery(string className)
		{
			mClassName = className;
		}
	}

	public class ManagementObjectSearcher : IDisposable
	{
		private ManagementScope mScope;
		private ObjectQuery mQuery;

		public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
		{
			mScope = scope;
			mQuery = query;
		}

		public ManagementObjectCollection Get()
		{
			List<ManagementObject> objects = new List<ManagementObject>();
			if (string.Equals(mScope.mPath, @"root\cimv2", StringComparison.OrdinalIgnoreCase)
				&& string.Equals(mQuery.mClassName, "Win32_DiskDrive", StringComparison.OrdinalIgnoreCase))
			{
				string[] devices = Directory.GetFileSystemEntries("/sys/block");
				Array.Sort(devices, StringComparer.Ordinal);
				foreach (string device in devices)
				{
					if (!Directory.Exists(Path.Combine(device, "device")))
						continue;
					ManagementObject disk = new ManagementObject();
					disk.mProperties["DeviceID"] = @"\\.\PHYSICALDRIVE" + objects.Count;
					disk.mProperties["SerialNumber"] = ReadSerial(device);
					objects.Add(disk);
				}
			}
			return new ManagementObjectCollection(objects);
		}

		/// <summary>
		/// The serial file sits beside the block device (virtio) or on the device behind it (NVMe, MMC).
		/// </summary>
		private static string ReadSerial(string device)
		{
			foreach (string file in new string[] { Path.Combine(device, "serial"), Path.Combine(device, "device", "serial") })
			{
				if (File.Exists(file))
					return File.ReadAllText(file).Trim();
			}
			return string.Empty;
		}

		public void Dispose()
		{
		}
	}

	public class ManagementObjectCollection : IEnumerable, IDisposable
	{
		private List<ManagementObject> mObjects;

		internal ManagementObjectCollection(List<ManagementObject> objects)
		{
			mObjects = objects;
		}

		public ManagementObjectEnumerator GetEnumerator()
		{
			return new ManagementObjectEnumerator(mObjects);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
		}

		public class ManagementObjectEnumerator : IEnumerator, IDisposable
		{
			private List<ManagementObject> mObjects;
			private int mIndex = -1;

			internal ManagementObjectEnumerator(List<ManagementObject> objects)
			{
				mObjects = objects;
			}

			public ManagementBaseObject Current
			{
				get { return mObjects[mIndex]; }
			}

			object IEnumerator.Current
			{
				get { return Current; }
			}

			public bool MoveNext()
			{
				return ++mIndex < mObjects.Count;
			}

			public void Reset()
			{
				mIndex = -1;
			}

			public void Dispose()
			{
			}
		}
	}

	public class ManagementBaseObject
	{
		internal Dictionary<string, object> mProperties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public object this[string propertyName]
		{
			get { return mProperties[propertyName]; }
		}
	}

	public class ManagementObject : ManagementBaseObject
	{
	}
}
