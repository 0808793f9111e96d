/*
 * Drop-down button that lists treatment exceptions as coloured menu items and shows the chosen one
 * on the button. CreateItems rebuilds the menu from Exceptions, either at load or when Exceptions
 * is set on a created control. It keeps _exceptionMenus keyed by exception Id, so
 * SelectedException can find and style the matching item. A selection set before the items exist
 * is only stored, and is applied when CreateItems reaches that Id. SelectionChanged fires on a
 * click and again whenever a rebuild finds the stored selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Core.Util;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass
{
	public partial class StylishExceptionComboBox : UserControl
	{
		/// <summary>
		/// Items and the border use the no-exception colour; the orange colour marks the button and
		/// item of a real selected exception.
		/// </summary>
		private static Color NO_EXCEPTION_COLOR = EnvironmentInfo.FeatureList.BorderColor;
		private static Color EXCEPTION_COLOR = Color.FromArgb(246, 178, 107);
		private static string DEFAULT_EXCEPTION_DESCRIPTION = "Exception";

		public event EventHandler<TreatmentExceptionInfo> SelectionChanged;

		/// <summary>
		/// Add throws if two exceptions share an Id.
		/// </summary>
		private readonly Dictionary<Guid, RadMenuItem> _exceptionMenus = new Dictionary<Guid, RadMenuItem>();

		public StylishExceptionComboBox()
		{
			InitializeComponent();
			this.btnDropDown.DropDownButtonElement.DropDownMenu.HorizontalAlignmentCorrectionMode = AlignmentCorrectionMode.SnapToEdges;
		}

		public RadDropDownButton DropDownElement { get { return btnDropDown; } }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if(!DesignMode)
			{
				CreateItems();
			}
		}

		private void CreateItems()
		{
			// Both are cleared so a rebuild leaves no stale items. A null Exceptions leaves the
			// menu empty.
			_exceptionMenus.Clear();
			btnDropDown.Items.Clear();
			if(Exceptions == null)
			{
				return;
			}

			RadDropDownMenuElement menu = null;
			bool initBorderColor = false;
			Exceptions.ForEach(item =>
				{
					var menuItem = new RadMenuItem(item.ExceptionDescription);
					menuItem.ForeColor = Color.White;
					menuItem.FillPrimitive.BackColor = NO_EXCEPTION_COLOR;

					menuItem.EnableHighlight = true;
					menuItem.FillPrimitive.GradientPercentage = 0;
					menuItem.FillPrimitive.GradientPercentage2 = 0;
					menuItem.FillPrimitive.GradientStyle = GradientStyles.Solid;

					menuItem.Tag = item;
					menuItem.Click += ExceptionItem_Click;

					btnDropDown.Items.Add(menuItem);

					if(!initBorderColor)
					{
						// Walks five parents up from the new item to reach the drop-down menu
						// element and colour its border. Each item is tried until this chain
						// resolves, and then it is not tried again.
						menu = menuItem?.Parent?.Parent?.Parent?.Parent?.Parent as RadDropDownMenuElement;
						if (menu != null)
						{
							menu.Border.ForeColor = NO_EXCEPTION_COLOR;
							initBorderColor = true;
						}
					}
					_exceptionMenus.Add(item.Id, menuItem);
					// Re-applies a stored selection once its item exists. Dummy items are neither
					// styled nor raised here.
					if((SelectedException != null) && !SelectedException.IsDummyItem && (item.Id == SelectedException.Id))
					{
						UpdateControl(menuItem, item);
						SelectionChanged?.Invoke(this, item);
					}
				});
		}

		public IEnumerable<TreatmentExceptionInfo> Exceptions
		{
			get { return _exceptions; }
			set
			{
				_exceptions = value;
				// Before the handle exists the value is only stored, and OnLoad builds the items.
				if(IsHandleCreated && Created)
				{
					CreateItems();
				}
			}
		}
		private IEnumerable<TreatmentExceptionInfo> _exceptions;

		public TreatmentExceptionInfo SelectedException
		{
			get { return _selectedException; }
			set
			{
				_selectedException = value;
				// A null selection looks up Guid.Empty; with no item of its own it takes any item, so
				// the button goes back to its default look (it kept the last exception shown).
				if(_exceptionMenus.TryGetValue(_selectedException?.Id ?? Guid.Empty, out RadMenuItem menu) || (_selectedException == null && _exceptionMenus.Count > 0))
				{
					UpdateControl(menu ?? _exceptionMenus.Values.First(), _selectedException);
				}
			}
		}
		private TreatmentExceptionInfo _selectedException;


		public Guid? SelectedExceptionGuid
		{
			get { return _selectedException?.Id; }
			set
			{
				// Skipping an unchanged Guid avoids restyling. An Id with no match gives null,
				// which clears the selection.
				if(SelectedExceptionGuid == value)
				{
					return;
				}
				SelectedException = Exceptions.FirstOrDefault(ex => ex.Id == value);
			}
		}

		private void UpdateControl(RadMenuItem menu, TreatmentExceptionInfo exceptionInfo)
		{
			// A null or dummy exception gives the no-exception colour, white text and the label
			// "Exception". A real exception gives orange, black text and its own description.
			Color color = ((exceptionInfo == null) || exceptionInfo.IsDummyItem) ? NO_EXCEPTION_COLOR : EXCEPTION_COLOR;
			// Every item is reset first, so only the chosen item stays highlighted.
			btnDropDown.Items
				.Cast<RadMenuItem>()
				.ForEach(m =>
				{
					m.FillPrimitive.BackColor = NO_EXCEPTION_COLOR;
					m.ForeColor = Color.White;
				});
			btnDropDown.FillColor = color;
			menu.FillPrimitive.BackColor = color;
			btnDropDown.Text = (exceptionInfo == null) || exceptionInfo.IsDummyItem ? DEFAULT_EXCEPTION_DESCRIPTION : exceptionInfo.ExceptionDescription;
			menu.ForeColor = btnDropDown.ForeColor = (exceptionInfo == null) || exceptionInfo.IsDummyItem ? Color.White : Color.Black;
			PerformLayout();
		}

		private void ExceptionItem_Click(object sender, EventArgs e)
		{
			var exceptionInfo = (sender as RadMenuItem)?.Tag as TreatmentExceptionInfo;
			if(exceptionInfo == null)
			{
				return;
			}

			// The setter restyles the control before the event is raised, so handlers see the new
			// selection.
			SelectedException = exceptionInfo;
			SelectionChanged?.Invoke(this, exceptionInfo);
		}
	}
}
