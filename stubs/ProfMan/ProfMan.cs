// Stand-in for Outlook's profile manager (ProfMan COM library), used by CyraRa.Utility.OLKUtils.
// A plain stand-in: this machine has no MAPI profiles, so there is no default profile and reading it
// fails as the COM object does (MAPI_E_NOT_FOUND); OLKUtils then takes its own fallback path.
using System.Runtime.InteropServices;

namespace ProfMan
{
	public interface Profiles
	{
		int Count { get; }
		Profile this[int index] { get; }
		Profile DefaultProfile { get; }
	}

	public class ProfilesClass : Profiles
	{
		private const int MAPI_E_NOT_FOUND = unchecked((int)0x8004010F);

		public int Count
		{
			get { return 0; }
		}

		public Profile this[int index]
		{
			get { throw new COMException("No such profile.", MAPI_E_NOT_FOUND); }
		}

		public Profile DefaultProfile
		{
			get { throw new COMException("No default profile.", MAPI_E_NOT_FOUND); }
		}
	}

	public interface Profile
	{
		string Name { get; }
		bool Default { get; }
		Services Services { get; }
	}

	public interface Services
	{
		int Count { get; }
		Service this[int index] { get; }
	}

	public interface Service
	{
		string ServiceName { get; }
		int ResourceFlags { get; }
		Providers Providers { get; }
	}

	public interface Providers
	{
		Provider this[int index] { get; }
	}

	public interface Provider
	{
		ProfSect ProfSect { get; }
	}

	public interface ProfSect
	{
		object this[int tag] { get; }
	}
}
