using Microsoft.Win32;
using System.Windows.Forms;

namespace SysaBex
{
    // The user's settings. They are kept per user in Application.UserAppDataRegistry: Load reads
    // them at start, and Save writes them when the main window closes.
    public class CSettings
    {
        public int m_nDigits = 4;       // digits after the decimal point
        public int m_nCurrentTab = 0;   // the tab in front
        public int m_nShowAd = 1;       // 1 shows the advert at start, 0 does not

        // The number format of every converted value.
        public string GetFormat()
        {
            return "F" + m_nDigits.ToString();
        }

        public void Load()
        {
            RegistryKey key = Application.UserAppDataRegistry;
            m_nDigits = (int)key.GetValue("Digits", m_nDigits);
            m_nCurrentTab = (int)key.GetValue("CurrentTab", m_nCurrentTab);
            m_nShowAd = (int)key.GetValue("ShowAd", m_nShowAd);
            key.Close();
        }

        public void Save()
        {
            RegistryKey key = Application.UserAppDataRegistry;
            key.SetValue("Digits", m_nDigits);
            key.SetValue("CurrentTab", m_nCurrentTab);
            key.SetValue("ShowAd", m_nShowAd);
            key.Close();
        }
    }
}
