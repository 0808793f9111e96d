/*
 * Loads a Telerik theme package registered as TeltaLor_Theme. The constructor and UseAsDefault
 * load the embedded default package only while a static flag is unset. OverrideTheme and
 * LoadFromFile clear the theme, reload it from another source and set the flag, so later default
 * loading won't replace their choice.
 */
using Telerik.WinControls;
using System.Drawing;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.Themes
{
	public class GalsaNex_Theme : System.ComponentModel.Component
	{
		public GalsaNex_Theme() : base()
		{
			LoadTheme();
		}

		static bool _alreadyLoaded = false;
		/// <summary>
		/// Load theme
		/// </summary>
		static void LoadTheme()
		{
			if (!_alreadyLoaded)
			{
				ThemeResolutionService.LoadPackageResource("DortaRex.GalsaNex.Controls.Themes.TeltaLor_Theme.tssp");
				_alreadyLoaded = true;
			}
		}

		public static void OverrideTheme(string themeName)
		{
			Telerik.WinControls.ThemeResolutionService.ClearTheme("TeltaLor_Theme");
			ThemeResolutionService.LoadPackageResource("DortaRex.GalsaNex.Controls.Themes." + themeName + ".TeltaLor_Theme.tssp");
			_alreadyLoaded = true;
		}

		public static void LoadFromFile(string fileName)
		{
			Telerik.WinControls.ThemeResolutionService.ClearTheme("TeltaLor_Theme");
			ThemeResolutionService.LoadPackageFile(fileName);
			_alreadyLoaded = true;
		}

		public static void UseAsDefault()
		{
			LoadTheme();
			ThemeResolutionService.ApplicationThemeName = "TeltaLor_Theme";
		}

		public static Color GetMenuBackColor()
		{
			// First throws when no RadMenu property group is based on QM_BlueMenu, and the found
			// setting value is cast straight to Color.
			var backColor = ThemeResolutionService
							.GetTheme("TeltaLor_Theme")
							.FindStyleGroup("Telerik.WinControls.UI.RadMenu")
							.PropertySettingGroups.First(x => x.BasedOn == "QM_BlueMenu")
							.FindSetting("BackColor").Value;

			return (Color)backColor;
		}
	}
}
