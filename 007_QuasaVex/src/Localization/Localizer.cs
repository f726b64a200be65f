using System;
using QuasaVex;

namespace Localization
{
	/// <summary>
	/// Gets the texts of an owner's bars: a LocalizeString handler of the owner may replace the
	/// default text of a key.
	/// </summary>
	internal class Localizer : IDisposable
	{
		private IOwnerLocalize m_Owner;

		public Localizer(IOwnerLocalize owner)
		{
			m_Owner = owner;
		}

		public string GetLocalizedString(string key)
		{
			LocalizeEventArgs e = new LocalizeEventArgs();
			e.Key = key;
			e.LocalizedValue = GetDefault(key);
			if (m_Owner != null)
				m_Owner.InvokeLocalizeString(e);
			return e.LocalizedValue;
		}

		private static string GetDefault(string key)
		{
			if (key == LocalizationKeys.CustomizeItemCustomize)
				return "Customize...";
			return key;
		}

		public void Dispose()
		{
			m_Owner = null;
		}
	}
}
