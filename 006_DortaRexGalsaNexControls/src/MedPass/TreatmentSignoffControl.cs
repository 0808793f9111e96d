/*
 * Shows one treatment in a fixed layout: its description, instructions, type tags and a list of
 * schedule rows. DisplayTreatment fills the labels according to the treatment's runtime subtype,
 * shows or hides the PRN overlay, and then calls DisplaySchedule to rebuild the list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.MedPass
{
	#region TreatmentSignoffControl

	public partial class TreatmentSignoffControl : Base
	{
		#region Constructors

		public TreatmentSignoffControl()
		{
			InitializeComponent();

			// The PRN label sits exactly over the schedule list, so showing it for an as-needed
			// treatment covers the list. It starts hidden.
			lblPRN.Location = lstSchedule.Location;
			lblPRN.Size = lstSchedule.Size;
			lblPRN.Visible = false;
		}

		#endregion

		#region Display functions

		public void DisplayTreatment(Treatment treat)
		{
			lblDrugName.Text = treat.Description;
			txtInstructions.Text = treat.InstructionsActual;

			if (treat is MedicationTreatment)
			{
				MedicationTreatment medTreat = (MedicationTreatment)treat as MedicationTreatment;
				lblStrength.Text = medTreat.DrugStrength + " " + medTreat.DrugForm;

				List<string> types = new List<string>();
				if (medTreat.SelfAdminister)
				{
					types.Add("Self-Administer");
				}
				if(medTreat.PRN)
				{
					types.Add("PRN");
				}
				if (medTreat.IsControlled)
				{
					types.Add("IsControlled");
				}
				if (medTreat.IsSlidingScale)
				{
					types.Add("Sliding Scale");
				}

				// Flags are joined with commas and no spaces. For example, PRN with sliding scale
				// gives "PRN,Sliding Scale", and with no flags set the label is empty.
				lblTypes.Text = string.Join(",", types.ToArray());
			}
			else if(treat is VitalSignTreatment)
			{
				lblStrength.Text = "";
				lblTypes.Text = "Vital Sign";
			}
			else if(treat is PhysicalTreatment)
			{
				lblStrength.Text = "";
				lblTypes.Text = "Treatment";
			}
			else
			{
				lblStrength.Text = "";
				lblTypes.Text = "";
			}

			lblPRN.Visible = treat.PRN;
			
			DisplaySchedule(treat.TreatmentSchedule);
		}

		private void DisplaySchedule(TreatmentSchedules scheds)
		{
			// The list is cleared first so that repeated calls replace the rows instead of
			// appending to them.
			lstSchedule.Items.Clear();
			foreach (TreatmentSchedule sched in scheds.GetSortedList())
			{
				ListViewItem li = new ListViewItem(sched.Time.ToShortTimeString());
				if (sched.TimeEnd.HasValue)
				{
					// The end time is shown only when it is later than the start, as in "8:00 AM -
					// 10:00 AM". An equal or earlier end shows only the start.
					if (sched.TimeEnd.Value > sched.Time)
						li.Text += " - " + sched.TimeEnd.Value.ToShortTimeString();
				}
				li.SubItems.Add(sched.Dosage.ToString("0.0##"));

				string days = "";
				// Daily takes precedence over an interval, and an interval of 2 or more gives text
				// such as "Every 3 Days". Otherwise the row lists weekday abbreviations from
				// Sunday on, which is empty if no day is set.
				if (sched.Daily)
					days = "Daily";
				else if (sched.NNumberOfDays >= 2)
					days = "Every " + sched.NNumberOfDays.ToString() + " Days";
				else
				{
					List<string> types = new List<string>();
					if (sched.Sunday)
						types.Add("Sun");
					if (sched.Monday)
						types.Add("Mon");
					if (sched.Tuesday)
						types.Add("Tue");
					if (sched.Wednesday)
						types.Add("Wed");
					if (sched.Thursday)
						types.Add("Thu");
					if (sched.Friday)
						types.Add("Fri");
					if (sched.Saturday)
						types.Add("Sat");

					days = string.Join(",", types.ToArray());
				}

				li.SubItems.Add(days);

				lstSchedule.Items.Add(li);
			}
		}

		#endregion
	}

	#endregion
}
