using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Base
{
    /// <summary>
    /// The control of one custom face sheet field (a PatientAttribute): the field's title, then the
    /// value controls of the derived type. Derived constructors create their value controls and then
    /// call PostInitialize.
    /// </summary>
    public abstract class BaseFieldTypeControl : UserControl, IFaceSheetControl<PatientAttribute>
    {
        private readonly FaceSheetField _field;
        private PatientAttribute _entity;

        protected BaseFieldTypeControl(FaceSheetField field)
        {
            if (field == null) throw new ArgumentNullException("field");

            _field = field;
        }

        protected FaceSheetField Field
        {
            get { return _field; }
        }

        public PatientAttribute Entity
        {
            get { return _entity; }
        }

        /// <summary>
        /// The stored value as the controls show it; null when nothing is chosen.
        /// </summary>
        public abstract string Value { get; }

        public abstract bool IsOneControlAtRow { get; }

        protected abstract void InitializeControlsValues();

        protected abstract IEnumerable<Control> GetValuesControls();

        /// <summary>
        /// Lays out the field's title followed by the value controls.
        /// </summary>
        protected void PostInitialize()
        {
            SuspendLayout();
            var layout = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                WrapContents = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };
            layout.Controls.Add(new Label { Text = _field.Title, AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
            foreach (Control control in GetValuesControls())
            {
                layout.Controls.Add(control);
            }
            Controls.Add(layout);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ResumeLayout(false);
            PerformLayout();
        }

        public void Initialize(PatientAttribute entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");

            _entity = entity;
            InitializeControlsValues();
        }

        /// <summary>
        /// A custom field takes any answer of its type.
        /// </summary>
        public bool CheckDataCorrectness()
        {
            return true;
        }

        public void UpdateContactData()
        {
            _entity.ItemValue = Value;
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Value);
        }
    }
}
