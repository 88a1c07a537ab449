/*
 * Tests drive the MyPlanner plug-in's Main the way the host does: set the skin folder, call Init
 * to load and bind the skin, Show for the page load, then Click control ids. AssertMonth checks
 * the title label (id 4) and the day buttons (ids 101 to 137) against a month's first day, and
 * ThisMonth ties each expected month to the clock. GUIGraphicsContext.Skin is static and shared,
 * so each test that opens a window sets it first.
 */
using MediaPortal.GUI.Library;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace cplanner1000.Tests
{
	public class MainTests
	{
		/// <summary>
		/// The skin folder must sit beside the test binaries; its parent serves as a folder without
		/// the skin file.
		/// </summary>
		private static readonly string skinFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin");

		/// <summary>
		/// Joins the plug-in as the host does: skin folder, Init, then the page load.
		/// </summary>
		private static Main OpenWindow()
		{
			GUIGraphicsContext.Skin = skinFolder;
			Main window = new Main();
			Assert.True(window.Init());
			window.Show();
			return window;
		}

		private static DateTime ThisMonth()
		{
			return new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
		}

		/// <summary>
		/// Checks the title and every day button against the month that starts on first.
		/// </summary>
		private static void AssertMonth(Main window, DateTime first)
		{
			Assert.Equal(first.ToString("MMMM, yyyy", CultureInfo.InvariantCulture), ((GUILabelControl) window.GetControl(4)).Label);
			// DayOfWeek gives Sunday as 0, so this is the grid position of day 1. A 31-day month
			// starting on Wednesday (3) shows positions 3 to 33, labelled 1 to 31.
			int firstWeekday = (int) first.DayOfWeek;
			int days = DateTime.DaysInMonth(first.Year, first.Month);
			for (int position = 0; position < 37; position++)
			{
				GUIButtonControl button = (GUIButtonControl) window.GetControl(101 + position);
				bool shown = position >= firstWeekday && position < firstWeekday + days;
				Assert.Equal(shown, button.Visible);
				if (shown) Assert.Equal((position - firstWeekday + 1).ToString(), button.Label);
			}
		}

		[Fact]
		public void RegistrationGivesTheConfigurationAndHomeEntries()
		{
			Main plugin = new Main();
			ISetupForm setup = plugin;
			Assert.Equal("MyPlanner", setup.PluginName());
			Assert.Equal(5333, setup.GetWindowId());
			Assert.Equal(setup.GetWindowId(), plugin.GetID);
			Assert.True(setup.HasSetup());
			string text, image, imageFocus, picture;
			Assert.True(setup.GetHome(out text, out image, out imageFocus, out picture));
			Assert.Equal(setup.PluginName(), text);
		}

		[Fact]
		public void ShowPluginOpensAMessageBox()
		{
			bool opened = false;
			// The modal box from ShowPlugin runs a message loop, so this timer's tick can find the
			// box and close it, which lets ShowPlugin return.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				if (Application.OpenForms.Count > 0)
				{
					opened = true;
					Application.OpenForms[0].Close();
				}
			};
			timer.Start();
			new Main().ShowPlugin();
			timer.Stop();
			Assert.True(opened);
		}

		[Fact]
		public void InitBindsEverySkinControlAndFailsWithoutTheSkinFile()
		{
			GUIGraphicsContext.Skin = skinFolder;
			Main window = new Main();
			Assert.True(window.Init());
			foreach (FieldInfo field in typeof(Main).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				// Only fields marked with SkinControlAttribute must be bound.
				if (field.IsDefined(typeof(SkinControlAttribute), false)) Assert.NotNull(field.GetValue(window));
			}
			GUIGraphicsContext.Skin = Path.GetDirectoryName(skinFolder);
			Assert.False(new Main().Init());
		}

		[Fact]
		public void OpeningTheWindowShowsTheCurrentMonth()
		{
			AssertMonth(OpenWindow(), ThisMonth());
		}

		[Fact]
		public void NextMonthRollsIntoTheNextYearAndStopsFourYearsOn()
		{
			Main window = OpenWindow();
			window.Click(2);
			AssertMonth(window, ThisMonth().AddMonths(1));
			// Eleven more clicks make twelve in all, which is one year on.
			for (int click = 1; click < 12; click++) window.Click(2);
			AssertMonth(window, ThisMonth().AddYears(1));
			// Sixty more clicks go past the limit, so the month must stay at December four years
			// on.
			for (int click = 0; click < 60; click++) window.Click(2);
			AssertMonth(window, new DateTime(DateTime.Now.Year + 4, 12, 1));
		}

		[Fact]
		public void PreviousMonthRollsIntoTheYearBeforeAndStopsFourYearsBack()
		{
			Main window = OpenWindow();
			// Clicking a day button must leave the month unchanged.
			window.Click(101);
			AssertMonth(window, ThisMonth());
			window.Click(3);
			AssertMonth(window, ThisMonth().AddMonths(-1));
			for (int click = 1; click < 12; click++) window.Click(3);
			AssertMonth(window, ThisMonth().AddYears(-1));
			for (int click = 0; click < 60; click++) window.Click(3);
			AssertMonth(window, new DateTime(DateTime.Now.Year - 4, 1, 1));
		}
	}
}
