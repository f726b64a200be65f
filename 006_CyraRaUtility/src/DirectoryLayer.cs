/*
 * Keeps a tree of path rules and answers whether a given path falls inside it. Add lowercases a
 * path, splits it with CommUtils.ParsePath, and stores its segments in nested Hashtables. A bool
 * leaf records whether the rule also covers everything below that point. IsMatched walks the same
 * tree one segment at a time. GetNodes flattens the tree back into DirectoryBean entries, one per
 * directory that holds leaves. Both Add and Matches take the segment list by value and remove the
 * head before each recursive step, so every level sees only the rest of the path.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections;
using System.Diagnostics;

namespace CyraRa.Utility
{
	public class DirectoryLayer
	{
		private bool global = false;
		/// <summary>
		/// Each level maps a segment either to a child Hashtable or to a bool leaf; true means the
		/// rule covers children.
		/// </summary>
		private Hashtable Nodes;

		public DirectoryLayer()
		{
			Nodes = new Hashtable();
			Global = false;
		}

		public void Add(string path, bool isChildren)
		{
			Trace.Assert(path!=null);

			// Lowercasing here and in IsMatched is what makes lookups case-insensitive, since
			// Hashtable keys are compared exactly.
			string[] stricts = CommUtils.ParsePath(path.ToLower());
			Add(Nodes, new ArrayList(stricts), isChildren);
		}

		private void Add(Hashtable current, ArrayList stricts, bool isChildren)
		{
			// no hashtable or no nodes to add.
			if (current==null || stricts.Count==0)
				return;

			// Only the final segment is checked against the pattern; a segment that fails is
			// logged and nothing is added.
			string last = (string)stricts[stricts.Count - 1];

			Regex	reg = new Regex(@"^((\w\:)?)(((\\|\/)(\.)(\.)*)?|\*)$");

			Match m = reg.Match(last);
			// After validation, adding stops when this level already holds the special key set to
			// true, or holds the last segment set to true, because that entry already covers the
			// path.
			if (!m.Success)
			{
				Tracer.ERROR("SP - invalid item in list:");
				Tracer.ERROR(last);
			}
				// if file path or ...
			else if (current.ContainsKey(@"_\.\._") && (bool)current[@"_\.\._"] ||
				     current.ContainsKey(last) && (bool)current[last])
				return;
			else
			{
				if (!current.ContainsKey(stricts[0]))
				{
					// Only the final segment becomes a bool leaf; every earlier segment gets a
					// Hashtable, so [a, b] yields a → {b → isChildren}.
					if (stricts.Count == 1)
					{
						// Adding the special key as a children rule wipes the siblings at this
						// level, because it now covers them.
						if ((string) stricts[0] == @"_\.\._" && isChildren)
							current.Clear(); // clear global.
						current.Add(stricts[0], isChildren);
					}
					// make a new hashtable for this node
					else
						current.Add(stricts[0], new Hashtable());
				}

				string strict = (string)stricts[0];
				stricts.RemoveAt(0);
				// If the existing entry is a bool leaf, "as" yields null and the recursion stops
				// at the null check. An empty remaining list stops it too.
				Add(current[strict] as Hashtable, stricts, isChildren);
			}
		}

		protected bool FilterMatchesFile(string filter, string file)
		{
			// The special filter matches any file; otherwise only extensions are compared. For
			// example, "*.txt" matches "a.TXT", and two names without extensions match each other.
			if (filter==@".:_:.") 
				return true;
			else if (String.Compare(Path.GetExtension(filter), Path.GetExtension(file), true)==0)
				return true;
			else 
				return false; // couldn't find how to do a case insensitive look up in the HashTable so I did it myself
		}

		private void GetNodes(Hashtable current, ArrayList nodes, ArrayList stricts)
		{
			// Collects bool keys along the path. While segments remain, only true leaves are
			// taken; once the path is used up, every leaf is taken.
			string strict = (stricts.Count > 0) ? (string)stricts[0] : "";

			foreach (string key in current.Keys)
			{
				// ignore non-bool values
				if (current[key].GetType() != typeof(bool) ||
			     	stricts.Count != 0 && !(bool)current[key])
					continue;
				nodes.Add(key);
			}

			if (stricts.Count > 0)
			{
				stricts.RemoveAt(0);

				if (current.ContainsKey(strict))
				{
					Object o = current[strict];
					if (o.GetType()==typeof(Hashtable))
						GetNodes(o as Hashtable, nodes, stricts);
				}
			}
		}

		/// <summary>
		/// determine if a file is in the directory range
		/// </summary>
		/// <returns>true if matches.</returns>
		public bool IsMatched(string path)
		{
			// Example: with tree a → {b → false}, segments [a, b] descend into a. There, b is
			// checked with one segment left, and the extensions match, so the result is true.
			bool rtn = Matches(Nodes, new ArrayList(CommUtils.ParsePath(path.ToLower())));

			return rtn;
		}

		protected bool Matches(Hashtable current, ArrayList stricts)
		{
			if (stricts==null)
			{
				throw new ArgumentNullException("DL - Matches invalid parameter.");
			}
			else if (stricts.Count<=0)
			{
				throw new ArgumentException("DL - Matches invalid/empty list in stricts.");
			}
			else if (current==null)
			{
				throw new ArgumentNullException("DL - Matches invalid parameter.");
			}
			else if (current.Count<=0)
			{
				Tracer.VERBOSE("DL - Matches hashtable is empty - assume no matched.");
			}

			// The last segment is the file name that every filter at every level is tested
			// against.
			string filename = (string)stricts[stricts.Count - 1];

			foreach (string key in current.Keys)
			{
				// ignore non-bool values
				if (current[key].GetType()!=typeof(bool))
					continue;

				bool matchChildren = (bool)current[key];

				// A false leaf matches only at the file's own level; a true leaf matches at any
				// depth below it.
				if ((stricts.Count == 1 || matchChildren) && FilterMatchesFile(key, filename))
					return true;
			}

			if (current.ContainsKey(stricts[0]))
			{
				string strict = (string)stricts[0];
				stricts.RemoveAt(0);
				// Reaching an existing key with the last segment means the path names a node
				// exactly.
				if (stricts.Count == 0) // already check
					return true;
				return current[strict] is Hashtable && Matches(current[strict] as Hashtable, stricts);
			}

			return false;
		}

		public ICollection GetNodes()
		{
			ArrayList dirs = new ArrayList();
			// Walks from the root with an empty path and collects DirectoryBean entries in
			// Hashtable order.
			GetNodes(Nodes, dirs, "");

			Tracer.VERBOSE("DL - GetNodes: all nodes are followings ...");
			foreach (DirectoryBean item in dirs)
				Tracer.VERBOSE(item.Path + " - IsChildren: " + item.IsChildren + ")");

			return dirs;
		}

		private void GetNodes(Hashtable current, ArrayList nodes, string path)
		{
			int falseCnt = 0;
			foreach (string key in current.Keys)
			{
				// ignore non-bool values
				if (current[key].GetType()!=typeof(bool))
					continue;

				// The first true leaf found emits one children entry ending in a separator.
				// Returning here also skips this level's subtrees.
				if ((bool)current[key]==true)
				{
					DirectoryBean dir = new DirectoryBean(path.EndsWith(@"\") ? path : path+Path.DirectorySeparatorChar, true);
					nodes.Add(dir);

					return; // no other children nodes.
				}
				else
					falseCnt++;
			}

			// Any number of false leaves at one level collapse into a single non-children entry
			// for that directory.
			if (falseCnt>0)
			{
				DirectoryBean dir = new DirectoryBean(path, false);
				nodes.Add(dir);
			}

			// search for all false children
			foreach (string key in current.Keys)
			{
				if (!(current[key] is Hashtable))
					continue;
				string newpath = key;
				// A key ending in a backslash gets a second separator before Path.Combine.
				if (newpath.EndsWith(@"\"))
					newpath += Path.DirectorySeparatorChar;
				string combinedpath = Path.Combine(path, newpath);
				GetNodes((Hashtable)current[key], nodes, combinedpath);
			}
		}

		/// <summary>
		/// Unlike GetNodes, this emits one bean per leaf, holding the full combined path and the
		/// leaf's own flag.
		/// </summary>
		private void GetNodes2(Hashtable current, ArrayList nodes, string path)
		{
			foreach (string key in current.Keys)
			{
				if (current[key].GetType()==typeof(Hashtable))
				{
					string keyname = key;
					if (keyname.EndsWith(@"\"))
						keyname += Path.DirectorySeparatorChar;
					string combinedpath = Path.Combine(path, keyname);
					GetNodes2((Hashtable)current[key], nodes, combinedpath);
				}
				else
				{
					string keyname = key;
					if (keyname.EndsWith(@"\"))
						keyname += Path.DirectorySeparatorChar;
					DirectoryBean dir = new DirectoryBean(Path.Combine(path, keyname), (bool)current[key]);
					nodes.Add(dir);
				}
			}
		}

		public bool Global
		{
			get
			{
				return global;
			}
			set
			{
				global = value;
			}
		}
	}
}
