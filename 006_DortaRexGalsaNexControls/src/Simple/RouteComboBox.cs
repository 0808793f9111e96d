/*
 * A drop-down list of treatment routes, bound through a nullable route value. The items, in order,
 * are a placeholder with no route, AsNeeded, all other routes sorted by Description(), and
 * Medicine_is_not_to_be_administrated last. SelectedRoute maps between the selected item and its
 * route, and null selects the placeholder.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System.Linq;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Simple
{
	public class RouteComboBox : ComboBox
	{
		/// <summary>
		/// Each item shows Value and binds Key, through the DisplayMember and ValueMember set in
		/// InitializeComponent.
		/// </summary>
		private class KeyValuePair
		{
			public KeyValuePair(TreatmentRoute? key, string value)
			{
				Key = key;
				Value = value;
			}

			public TreatmentRoute? Key { get; private set; }
			public string Value { get; private set; }
		}

		private System.ComponentModel.IContainer components;

		public RouteComboBox()
		{
			InitializeComponent();
			FillRoutes();
		}

		[Bindable(true)]
		public TreatmentRoute? SelectedRoute
		{
			get
			{
				var kvp = (KeyValuePair) SelectedItem;
				// Gives null both with no selection and for the placeholder item.
				return kvp?.Key;
			}
			set
			{
				if (value == null)
				{
					// Index 0 is the placeholder that FillRoutes adds first.
					SelectedIndex = 0;
				}
				else
				{
					// If no item has this route, FirstOrDefault gives null and the selection is
					// cleared.
					SelectedItem
                        = Items.Cast<KeyValuePair>().FirstOrDefault(kv => kv.Key == value);
				}
			}
		}

		private void FillRoutes()
		{
			Items.Clear();
			Items.Add(new KeyValuePair(null, "-- SELECT --"));

			//for PRN, add on top
			var value = TreatmentRoute.AsNeeded;	
			Items.Add(new KeyValuePair(value, TreatmentRouteHelper.GetRouteText(value.ToString())));
            //sort routes by description
            var sortedRoutes = Enum.GetValues(typeof(TreatmentRoute))
                .Cast<TreatmentRoute>()
                .Where(tr => tr != TreatmentRoute.Medicine_is_not_to_be_administrated && tr != TreatmentRoute.AsNeeded)
                .OrderBy(tr => tr.Description());
			foreach (TreatmentRoute tr in sortedRoutes)
			{
				Items.Add(new KeyValuePair(tr, TreatmentRouteHelper.GetRouteText(tr.ToString())));
			}

            //add at bottom
			value = TreatmentRoute.Medicine_is_not_to_be_administrated;
			Items.Add(new KeyValuePair(value, TreatmentRouteHelper.GetRouteText(value.ToString())));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "RouteComboBox";
			this.Size = new System.Drawing.Size(140, 150);
			this.ResumeLayout(false);
			DropDownStyle = ComboBoxStyle.DropDownList;
			DisplayMember = "Value";
			ValueMember = "Key";
		}

		#endregion
	}
}
