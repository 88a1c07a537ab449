/*
 * Shows a month calendar as a grid of 37 day buttons in a MediaPortal window, with next and
 * previous buttons to move between months. Init loads the skin. Each page load gathers the
 * skin-bound day buttons into buttonList in grid order, and showMonth then fills them.
 * currentMonth and currentYear hold the displayed month, and the month buttons change them before
 * every redraw. The ISetupForm members give the host the plugin's name, description and
 * home-button details.
 */
using MediaPortal.GUI.Library;
using System;
using System.Collections;



namespace cplanner1000
{
	public class Main:MediaPortal.GUI.Library.GUIWindow, MediaPortal.GUI.Library.ISetupForm
	{
		/// <summary>
		/// Zero-based (0 is January) so it indexes monthArray directly; one is added wherever a
		/// DateTime call needs a 1 to 12 month.
		/// </summary>
		private int currentMonth;
		private int currentYear;
		private String[] monthArray;
		private String[] dayArray;
		/// <summary>
		/// Day buttons in cell order: index 0 is the top-left cell and index 36 is the last cell
		/// that showMonth fills.
		/// </summary>
		private ArrayList buttonList;
		
		/// <summary>
		/// Each id binds the field to the skin control with the same id; ids 101 to 137 are the 37
		/// day cells.
		/// </summary>
		[SkinControlAttribute(2)] protected GUIButtonControl buttonNextMonth = null;
		[SkinControlAttribute(3)] protected GUIButtonControl buttonPreMonth = null;
		[SkinControlAttribute(4)] protected GUILabelControl labelMonth = null;
		[SkinControlAttribute(100)] protected GUIGroup group1 = null;
		[SkinControlAttribute(101)] protected GUIButtonControl button1 = null;
		[SkinControlAttribute(102)] protected GUIButtonControl button2 = null;
		[SkinControlAttribute(103)] protected GUIButtonControl button3 = null;
		[SkinControlAttribute(104)] protected GUIButtonControl button4 = null;
		[SkinControlAttribute(105)] protected GUIButtonControl button5 = null;
		[SkinControlAttribute(106)] protected GUIButtonControl button6 = null;
		[SkinControlAttribute(107)] protected GUIButtonControl button7 = null;
		[SkinControlAttribute(108)] protected GUIButtonControl button8 = null;
		[SkinControlAttribute(109)] protected GUIButtonControl button9 = null;
		[SkinControlAttribute(110)] protected GUIButtonControl button10 = null;
		[SkinControlAttribute(111)] protected GUIButtonControl button11 = null;
		[SkinControlAttribute(112)] protected GUIButtonControl button12 = null;
		[SkinControlAttribute(113)] protected GUIButtonControl button13 = null;
		[SkinControlAttribute(114)] protected GUIButtonControl button14 = null;
		[SkinControlAttribute(115)] protected GUIButtonControl button15 = null;
		[SkinControlAttribute(116)] protected GUIButtonControl button16 = null;
		[SkinControlAttribute(117)] protected GUIButtonControl button17 = null;
		[SkinControlAttribute(118)] protected GUIButtonControl button18 = null;
		[SkinControlAttribute(119)] protected GUIButtonControl button19 = null;
		[SkinControlAttribute(120)] protected GUIButtonControl button20 = null;
		[SkinControlAttribute(121)] protected GUIButtonControl button21 = null;
		[SkinControlAttribute(122)] protected GUIButtonControl button22 = null;
		[SkinControlAttribute(123)] protected GUIButtonControl button23 = null;
		[SkinControlAttribute(124)] protected GUIButtonControl button24 = null;
		[SkinControlAttribute(125)] protected GUIButtonControl button25 = null;
		[SkinControlAttribute(126)] protected GUIButtonControl button26 = null;
		[SkinControlAttribute(127)] protected GUIButtonControl button27 = null;
		[SkinControlAttribute(128)] protected GUIButtonControl button28 = null;
		[SkinControlAttribute(129)] protected GUIButtonControl button29 = null;
		[SkinControlAttribute(130)] protected GUIButtonControl button30 = null;
		[SkinControlAttribute(131)] protected GUIButtonControl button31 = null;
		[SkinControlAttribute(132)] protected GUIButtonControl button32 = null;
		[SkinControlAttribute(133)] protected GUIButtonControl button33 = null;
		[SkinControlAttribute(134)] protected GUIButtonControl button34 = null;
		[SkinControlAttribute(135)] protected GUIButtonControl button35 = null;
		[SkinControlAttribute(136)] protected GUIButtonControl button36 = null;
		[SkinControlAttribute(137)] protected GUIButtonControl button37 = null;
		
		public Main ()
		{
			// DateTime.Now.Month runs from 1 to 12, so March (3) is stored as 2.
			currentMonth = DateTime.Now.Month - 1;
			currentYear = DateTime.Now.Year;    
			dayArray = new String[] { 
										"Sunday", 
										"Monday", 
										"Tuesday", 
										"Wednesday", 
										"Thursday", 
										"Friday", 
										"Saturday"  
									};
			monthArray = new String[] { 
										"January", 
										"February", 
										"March", 
										"April", 
										"May", 
										"June", 
										"July", 
										"August", 
										"September", 
										"October", 
										"November", 
										"December" 
									};
			buttonNextMonth = null;
			buttonPreMonth = null;
			labelMonth = null;
			group1 = null;
			button1 = null;
			button2 = null;
			button3 = null;
			button4 = null;
			button5 = null;
			button6 = null;
			button7 = null;
			button8 = null;
			button9 = null;
			button10 = null;
			button11 = null;
			button12 = null;
			button13 = null;
			button14 = null;
			button15 = null;
			button16 = null;
			button17 = null;
			button18 = null;
			button19 = null;
			button20 = null;
			button21 = null;
			button22 = null;
			button23 = null;
			button24 = null;
			button25 = null;
			button26 = null;
			button27 = null;
			button28 = null;
			button29 = null;
			button30 = null;
			button31 = null;
			button32 = null;
			button33 = null;
			button34 = null;
			button35 = null;
			button36 = null;
			button37 = null;
		}
		
		#region ISetupForm members
		
		public string PluginName() 
		{
			return "MyPlanner";
		}

		public string Description()
		{
			return "... to organize your dates ...";
		}

		public string Author()
		{
			return "Alex Sample";
		}
		
		public void ShowPlugin()
		{
			System.Windows.Forms.MessageBox.Show("No Options");
		}

		public bool CanEnable()
		{
			return true;
		}

		/// <summary>
		/// Returns the same number as GetID, so the setup entry and the window share one id.
		/// </summary>
		public int GetWindowId() 
		{		
			return 5333;
		}

		public bool DefaultEnabled()
		{
			return true;
		}

		public bool HasSetup()
		{
			return true;
		}

		/// <summary>
		/// The home button shows the plugin name with empty button images and one picture;
		/// returning true reports the details as supplied.
		/// </summary>
		public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage)
		{
			strButtonText = PluginName();
			strButtonImage = String.Empty;
			strButtonImageFocus = String.Empty;
			strPictureImage = "hover_my plugins.png";
			return true;
		}
		
		#endregion
		
		public override int GetID
		{
			get { return 5333; }
			// Assignments are ignored, so the window id stays fixed.
			set { ; }
		}
		
		public override bool Init() 
		{
			// Loads MyPlanner.xml from the current skin's folder and returns the result of Load as
			// Init's result.
			return Load(GUIGraphicsContext.Skin + @"\MyPlanner.xml");
		}
		
        protected override void OnPageLoad()
		{
			// Rebuilt on every page load from the bound fields; showMonth reads buttonList by
			// index, so it must be filled first.
			buttonList = new ArrayList();
			buttonList.Add(button1); 
			buttonList.Add(button2);
			buttonList.Add(button3);
			buttonList.Add(button4);
			buttonList.Add(button5);
			buttonList.Add(button6);
			buttonList.Add(button7);
			buttonList.Add(button8);
			buttonList.Add(button9);
			buttonList.Add(button10);
			buttonList.Add(button11);
			buttonList.Add(button12);
			buttonList.Add(button13);
			buttonList.Add(button14);
			buttonList.Add(button15);
			buttonList.Add(button16);
			buttonList.Add(button17);
			buttonList.Add(button18);
			buttonList.Add(button19);
			buttonList.Add(button20);
			buttonList.Add(button21);
			buttonList.Add(button22);
			buttonList.Add(button23);
			buttonList.Add(button24);
			buttonList.Add(button25);
			buttonList.Add(button26);
			buttonList.Add(button27);
			buttonList.Add(button28);
			buttonList.Add(button29);
			buttonList.Add(button30);
			buttonList.Add(button31);
			buttonList.Add(button32);
			buttonList.Add(button33);
			buttonList.Add(button34);
			buttonList.Add(button35);
			buttonList.Add(button36);
			buttonList.Add(button37);
			showMonth();
		}
		
        protected override void OnClicked(int controlId, GUIControl control, MediaPortal.GUI.Library.Action.ActionType actionType) 
		{
			 // The two checks are independent, and base.OnClicked runs for every click, including
			 // clicks on other controls.
			 if (control == buttonNextMonth)
			{
				OnButtonNextMonth();
			}
			if (control == buttonPreMonth)
			{
				OnButtonPreMonth();
			}
			base.OnClicked(controlId, control, actionType);
		}
		
		private void OnButtonNextMonth() 
		{
			// Forward paging stops at December of the current year plus four; any earlier month
			// still advances.
			if ((currentYear >= DateTime.Now.Year + 4) && (currentMonth==11)) return;			
			// December wraps to January (0) of the next year; otherwise the month simply
			// increments.
			if (currentMonth==11)
			{  
				currentMonth = 0; 
				currentYear++; 
			}
			else currentMonth++;
			
			showMonth();
			
		}
		
		private void OnButtonPreMonth() 
		{
			// Backward paging stops at January of the current year minus four.
			if ((currentYear <= DateTime.Now.Year - 4) && (currentMonth==0)) return;
			// January wraps to December (11) of the previous year.
			if (currentMonth==0) 
			{ 
				currentMonth = 11; 
				currentYear--; 
			}
			else currentMonth--; 
			
			showMonth();
		}
			
			
		private void showMonth()
		{	
			int dayCount = 0;
			GUIButtonControl buttonControl;  
			IEnumerator ie = buttonList.GetEnumerator();
			// The label is the month name, a comma and the year, e.g. currentMonth 2 gives "March,
			// " followed by the year.
			labelMonth.Label = monthArray[currentMonth] +", "+ currentYear.ToString(); 
					
			DateTime tempTime = new DateTime(currentYear, (currentMonth+1), 1);
			// tempTime is already day 1, so the offset is AddDays(0). The DayOfWeek cast gives 0
			// for Sunday through 6 for Saturday, which is the number of blank cells before day 1.
			int firstWeekday = (int) tempTime.AddDays(tempTime.Day * -1 + 1).DayOfWeek;
			int position = 0;
			
			// The enumerator only counts the 37 iterations; each button is read by its index,
			// position.
			while(ie.MoveNext())
			{
				// A cell shows a day when position lies in [firstWeekday, firstWeekday + days in
				// month). For a 31-day month starting on Wednesday (3), cells 3 to 33 show 1 to
				// 31, and cells 0 to 2 and 34 to 36 are hidden. The largest case, Saturday (6)
				// with 31 days, ends at cell 36, the last button.
				if(position >= firstWeekday && position < ((DateTime.DaysInMonth(currentYear, (currentMonth+1))) + firstWeekday)){             
                    // dayCount goes up only on visible cells, so the first shown cell is always
                    // labelled 1.
                    dayCount++;
					buttonControl = ((GUIButtonControl) buttonList[position]);
					buttonControl.Label = dayCount.ToString();
					buttonControl.Visible = true;  
				} else {
					buttonControl = ((GUIButtonControl) buttonList[position]);
					// Cells outside the month are hidden rather than relabelled, so their old
					// labels remain until the next month shows them again.
					buttonControl.Visible = false;
				}
				position++;
			}
		}
	}
}
