/*
 * Edits the pass time slots of one group as a column of row controls in a flow panel, keeping
 * neighbouring rows chained so each slot starts one second after the previous one ends, with the
 * last row wrapping to the first. LoadPasses fetches the group's slots and rebuilds the rows;
 * adding or removing a slot rebuilds them and then rewrites all times to cover a whole day. Start
 * or end edits move the adjacent row's boundary and recolour overlapping rows, and _isUpdating
 * stops the cascade of change events that those writes raise. Check validates every row and
 * requires the slots to add up to a full day.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
  public class MedPassTimeSlotsConfig : UserControl
  {
    /// <summary>
    /// Check compares the summed slot lengths against this value.
    /// </summary>
    private const int FULL_DAY_MINUTES = 1440;

    private MedPassTimeSlots _timeSlots;
    /// <summary>
    /// Reentrancy guard: writing a neighbour's time raises that row's change event, which would
    /// otherwise go on to move its own neighbour, and so on around the ring.
    /// </summary>
    private bool _isUpdating;
    private TimeSlotGroup _group;
    
    public MedPassTimeSlotsConfig()
    {
      InitializeComponent();
      featureGUI1.AddControl(groupBox, FeatureItemEnum.CustomPassTimes);
    }

    /// <summary>
    /// Assigning this property rebuilds every row, so loading and saving both refresh the display
    /// through it.
    /// </summary>
    private MedPassTimeSlots TimeSlots
    {
      get { return _timeSlots; }
      set
      {
        _timeSlots = value;
        CreateControls();
      }
    }

    public string Caption
    {
      get { return groupBox.Text; }
      set { groupBox.Text = value; }
    }

    public TimeSlotGroup Group
    {
      get { return _group; }
      set { _group = value; }
    }
    
    public void LoadPasses()
    {
      TimeSlots = EnvironmentInfo.CurrentFacility.GetPassTimeSlots(Group, false, true);
    }

    public void SavePasses()
    {
      // The collection returned by Save replaces the current one, and the rows are rebuilt against
      // it; the cache entry for this type is cleared afterwards.
      TimeSlots = TimeSlots.Save();
     

      DataCache.ClearType<MedPassTimeSlots>();
    }

    public bool Check()
    {
      // A failing row stops the loop, and that row shows its own message; a total other than a
      // full day returns false with no message.
      int totalMinutes = 0;
      foreach (MedPassTimeSlotControl control in flpnlControls.Controls)
      {
        if (!control.Check())
          return false;

        TimeSpan span = control.TimeSlot.TimeSpan;
        // Example: a TimeSpan of 11:59:59 plus one second is 720 whole minutes, so two such slots
        // total 1440; the int cast drops any partial minute.
        span = span.Add(TimeSpan.FromSeconds(1));
        totalMinutes += (int)span.TotalMinutes;
      }
      return FULL_DAY_MINUTES.Equals(totalMinutes);
    }

    private void CreateControls()
    {
      try
      {
        // Layout is suspended during the rebuild and resumed in finally even if creating a row
        // throws.
        flpnlControls.SuspendLayout();

        ClearControls();
        // The old rows are cleared before this null check, so assigning null leaves the panel
        // empty.
        if (ReferenceEquals(_timeSlots, null)) return;
        // Every row receives the same sorted list, and panel order follows it, which is the order
        // the neighbour lookups in StartTimeChanged and EndTimeChanged rely on.
        IList<MedPassTimeSlot> sortItems = MedPassHelper.SortMedPass(_timeSlots);
        foreach (MedPassTimeSlot slot in sortItems)
        {
          var control = new MedPassTimeSlotControl(slot, sortItems);
          control.StartTimeChanged += StartTimeChanged;
          control.EndTimeChanged += EndTimeChanged;
          control.AddButtonClick += AddButtonClick;
          control.RemoveButtonClick += RemoveButtonClick;
          flpnlControls.Controls.Add(control);
        }
        
      }
      finally
      {
        flpnlControls.ResumeLayout();
      }
    }

    private void EndTimeChanged(MedPassTimeSlotControl control)
    {
      if (_isUpdating) return;
      try
      {
        _isUpdating = true;

        // The row after the last one is the first. Example: an end of 09:59:59 sets the next row's
        // start to 10:00:00.
        int index = flpnlControls.Controls.IndexOf(control);
        if (index != -1)
        {
          MedPassTimeSlotControl next = index == flpnlControls.Controls.Count - 1
            ? (MedPassTimeSlotControl)flpnlControls.Controls[0]
            : (MedPassTimeSlotControl)flpnlControls.Controls[index + 1];
          if (next != null)
            next.TimeSlot.StartTime = control.TimeSlot.EndTime.AddSeconds(1);
        }

        CheckOverlaped(control);
      }
      finally
      {
        _isUpdating = false;
      }
    }

    /// <summary>
    /// True when b's start or end falls inside a, comparing only time of day and counting equal
    /// boundaries as inside. If a ends earlier in the day than it starts, neither range can hold,
    /// so the result is false.
    /// </summary>
    private static bool IsOverlaped(MedPassTimeSlot a, MedPassTimeSlot b)
    {
      if (!ReferenceEquals(a, null) && !ReferenceEquals(b, null))
      {
        return (a.StartTime.TimeOfDay <= b.StartTime.TimeOfDay && b.StartTime.TimeOfDay <= a.EndTime.TimeOfDay)
               || (a.StartTime.TimeOfDay <= b.EndTime.TimeOfDay && b.EndTime.TimeOfDay <= a.EndTime.TimeOfDay);

      }
      return false;
    }

    private IList<MedPassTimeSlotControl> GetOverlapedControls(MedPassTimeSlotControl source)
    {
      var list = new List<MedPassTimeSlotControl>();
      foreach (MedPassTimeSlotControl control in flpnlControls.Controls)
      {
        // Both directions are tested so that a slot lying wholly inside another is found, since
        // only one direction has an endpoint inside.
        if (!ReferenceEquals(control, source) &&(IsOverlaped(control.TimeSlot, source.TimeSlot) ||
            IsOverlaped(source.TimeSlot, control.TimeSlot)))
          list.Add(control);
      }
      return list;
    }


    private void CheckOverlaped(MedPassTimeSlotControl controlA)
    {
      IList<MedPassTimeSlotControl> list = GetOverlapedControls(controlA);
      // The edited row is marked only when something overlaps it, and every row outside the list
      // is reset to the default colour, so highlights from earlier checks are cleared.
      if (list.Count != 0)
        list.Add(controlA);
      foreach (MedPassTimeSlotControl control in flpnlControls.Controls)
      {
        control.ChangeOverlapedState(list.Contains(control));
      }
    }


    private void StartTimeChanged(MedPassTimeSlotControl control)
    {
      if (_isUpdating) return;
      try
      {
        _isUpdating = true;


        int index = flpnlControls.Controls.IndexOf(control);
        if (index != -1)
        {
          // The row before the first one is the last. Example: a start of 06:00:00 sets the
          // previous row's end to 05:59:59.
          MedPassTimeSlotControl previous = index == 0
            ? (MedPassTimeSlotControl)flpnlControls.Controls[flpnlControls.Controls.Count - 1]
            : (MedPassTimeSlotControl)flpnlControls.Controls[index - 1];
          if (previous != null)
            previous.TimeSlot.EndTime = control.TimeSlot.StartTime.AddSeconds(-1);
        }
        CheckOverlaped(control);
      }
      finally
      {
        _isUpdating = false;
      }
    }

    private void AddButtonClick(MedPassTimeSlotControl control)
    {
      MedPassTimeSlot slot = _timeSlots.AddNew();
      // When AddNew returns null, nothing changes. Otherwise the new slot gets this group and the
      // custom type, and the rows are rebuilt before all times are refilled, because the refill
      // walks the panel's rows.
      if (slot == null) return; slot.GroupType = Group; slot.MedPassType = TimeSlotType.CUSTOM; CreateControls(); FillTimeIntervlas2FullDay();
    }

    private void RemoveButtonClick(MedPassTimeSlotControl control)
    {
      if (_timeSlots == null || control == null || control.TimeSlot == null) return;
      // The slot is found by reference in the unsorted collection, because the row's position in
      // the sorted panel can differ from its index there.
      int index = RealObjectIndex(_timeSlots, control.TimeSlot);
      if (index == -1) return;

      _timeSlots.RemoveAt(index);
      CreateControls();
      FillTimeIntervlas2FullDay();
    }

    private static int RealObjectIndex(MedPassTimeSlots timeSlots, MedPassTimeSlot timeSlot)
    {
      for (int i = 0; i < timeSlots.Count; i++)
      {
        if (ReferenceEquals(timeSlot,timeSlots[i])) return i;
      }
      return -1;
    }

    private void ClearControls()
    {
      // Handlers are detached so that events from the discarded rows no longer reach this
      // container.
      foreach (MedPassTimeSlotControl control in flpnlControls.Controls)
      {
        control.StartTimeChanged -= StartTimeChanged;
        control.EndTimeChanged -= EndTimeChanged;
        control.AddButtonClick -= AddButtonClick;
        control.RemoveButtonClick -= RemoveButtonClick;
      }
      // The rows are copied first, because Clear empties the collection that is needed to find
      // them for disposal.
      List<Control> removed = flpnlControls.Controls.Cast<Control>().ToList();
      flpnlControls.Controls.Clear();
      foreach (Control control in removed)
        control.Dispose();
    }

    /// <summary>
    /// Walks the rows from last to first, so each row's end can be taken from the already adjusted
    /// start of the row after it. The first row starts at midnight today and the last ends at
    /// 23:59:59 today. Starts in between are cut to the whole minute, and each end is the next
    /// row's start minus one second.
    /// </summary>
    private void FillTimeIntervlas2FullDay()
    {
      if (_isUpdating) return;
      try
      {
        _isUpdating = true;

        MedPassTimeSlotControl next = null;
        for (int i = flpnlControls.Controls.Count - 1; i >= 0 ; i--)
        {
          var current = flpnlControls.Controls[i] as MedPassTimeSlotControl;
            if (current == null) continue;

            if (i == 0)
            {
            current.TimeSlot.StartTime = DateTime.Today;
            }
            else
              current.TimeSlot.StartTime = new DateTime(current.TimeSlot.StartTime.Year, current.TimeSlot.StartTime.Month,
                current.TimeSlot.StartTime.Day, current.TimeSlot.StartTime.Hour, current.TimeSlot.StartTime.Minute, 0);

            if (i == flpnlControls.Controls.Count - 1)
              current.TimeSlot.EndTime = DateTime.Today.AddDays(1).AddSeconds(-1);
         
              else if (next != null)
                  current.TimeSlot.EndTime = new DateTime(next.TimeSlot.StartTime.Year, next.TimeSlot.StartTime.Month,
                    next.TimeSlot.StartTime.Day, next.TimeSlot.StartTime.Hour, next.TimeSlot.StartTime.Minute, 0)
                    .AddSeconds(-1);

            // A slot other than the first, shorter than 119 s or new, is moved to start one minute before its end
            // minute. For example, an end of 23:59:59 gives a start of 23:58:00, and the row
            // before it then ends at 23:57:59.
            if (i != 0 && (current.TimeSlot.EndTime.TimeOfDay - current.TimeSlot.StartTime.TimeOfDay < TimeSpan.FromSeconds(119) ||
                current.TimeSlot.IsNew))
              current.TimeSlot.StartTime = new DateTime(current.TimeSlot.EndTime.Year, current.TimeSlot.EndTime.Month,
                current.TimeSlot.EndTime.Day, current.TimeSlot.EndTime.Hour, current.TimeSlot.EndTime.Minute, 0)
                .AddMinutes(-1);
              

              // The row just processed becomes the following row for the next iteration, which
              // handles the row above it.
              next = current;
            
          
        }
      }
      finally
      {
        _isUpdating = false;
      }
    }

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.flpnlControls = new System.Windows.Forms.FlowLayoutPanel();
      this.groupBox = new System.Windows.Forms.GroupBox();
      this.pnlCaptions = new System.Windows.Forms.Panel();
      this.lblName = new System.Windows.Forms.Label();
      this.lblEnd = new System.Windows.Forms.Label();
      this.lblStart = new System.Windows.Forms.Label();
      this.tooltip = new System.Windows.Forms.ToolTip(this.components);
      this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
      this.groupBox.SuspendLayout();
      this.pnlCaptions.SuspendLayout();
      this.SuspendLayout();
      // 
      // flpnlControls
      // 
      this.flpnlControls.AutoScroll = true;
      this.flpnlControls.AutoSize = true;
      this.flpnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpnlControls.Location = new System.Drawing.Point(3, 35);
      this.flpnlControls.Margin = new System.Windows.Forms.Padding(0);
      this.flpnlControls.Name = "flpnlControls";
      this.flpnlControls.Size = new System.Drawing.Size(283, 26);
      this.flpnlControls.TabIndex = 0;
      // 
      // groupBox
      // 
      this.groupBox.Controls.Add(this.flpnlControls);
      this.groupBox.Controls.Add(this.pnlCaptions);
      this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox.Location = new System.Drawing.Point(0, 0);
      this.groupBox.Name = "groupBox";
      this.groupBox.Size = new System.Drawing.Size(289, 64);
      this.groupBox.TabIndex = 1;
      this.groupBox.TabStop = false;
      this.groupBox.Text = "$(Med Pass) Times";
      // 
      // pnlCaptions
      // 
      this.pnlCaptions.Controls.Add(this.lblName);
      this.pnlCaptions.Controls.Add(this.lblEnd);
      this.pnlCaptions.Controls.Add(this.lblStart);
      this.pnlCaptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlCaptions.Location = new System.Drawing.Point(3, 16);
      this.pnlCaptions.Name = "pnlCaptions";
      this.pnlCaptions.Size = new System.Drawing.Size(283, 19);
      this.pnlCaptions.TabIndex = 1;
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(6, 4);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(35, 13);
      this.lblName.TabIndex = 1;
      this.lblName.Text = "Name";
      // 
      // lblEnd
      // 
      this.lblEnd.AutoSize = true;
      this.lblEnd.Location = new System.Drawing.Point(183, 4);
      this.lblEnd.Name = "lblEnd";
      this.lblEnd.Size = new System.Drawing.Size(26, 13);
      this.lblEnd.TabIndex = 0;
      this.lblEnd.Text = "End";
      // 
      // lblStart
      // 
      this.lblStart.AutoSize = true;
      this.lblStart.Location = new System.Drawing.Point(95, 4);
      this.lblStart.Name = "lblStart";
      this.lblStart.Size = new System.Drawing.Size(29, 13);
      this.lblStart.TabIndex = 0;
      this.lblStart.Text = "Start";
      // 
      // MedPassTimeSlotsConfig
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox);
      this.Name = "MedPassTimeSlotsConfig";
      this.Size = new System.Drawing.Size(289, 64);
      this.groupBox.ResumeLayout(false);
      this.groupBox.PerformLayout();
      this.pnlCaptions.ResumeLayout(false);
      this.pnlCaptions.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.FlowLayoutPanel flpnlControls;
    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.Panel pnlCaptions;
    private System.Windows.Forms.Label lblEnd;
    private System.Windows.Forms.Label lblStart;
    private System.Windows.Forms.ToolTip tooltip;
    private System.Windows.Forms.Label lblName;
    private DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;

    #endregion
    }
}
