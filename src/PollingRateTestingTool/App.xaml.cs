/*
 * Loads a per-culture resource dictionary at startup and merges it into the application resources,
 * so localized strings follow the current culture.
 */
using System;
using System.Globalization;
using System.Windows;

namespace PollingRateTestTool
{
	/// <summary>
	/// App.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class App : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			LoadLanguage();
		}

		private void LoadLanguage()
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			ResourceDictionary dictionary = null;
			// A missing or unloadable Lang\<culture>.xaml (e.g. Lang\ko-KR.xaml) is swallowed;
			// dictionary stays null and the existing merged dictionaries are kept.
			try
			{
				dictionary = LoadComponent(new System.Uri("Lang\\" + cultureInfo.Name + ".xaml", UriKind.Relative)) as ResourceDictionary;
			}
			catch
			{

			}
			finally
			{
				if (dictionary != null)
				{
					if (Resources.MergedDictionaries.Count > 0)
						Resources.MergedDictionaries.Clear();
					Resources.MergedDictionaries.Add(dictionary);
				}
			}
		}
	}
}
