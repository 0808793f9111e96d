/*
 * Lets the user pick several items from a checkable list in a drop-down and type extra entries,
 * showing both in one text box as semicolon-ended pieces. TryDataBinding fills the list from an
 * IList data source by reflection and checks items whose value is in SelectedValues; each later
 * check rebuilds the text through UpdateTextState and the values through UpdateSelectionState.
 * _positions records, in text order, the span of every name, typed run and separator, plus a final
 * terminator. The key, mouse and paste handlers read and shift those records so the caret skips
 * over names and typed text stays tracked, so text and records must always change together.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class MultyCheckedComboBox : UserControl
    {
        #region consts

        /// <summary>
        /// Kinds of spans recorded in _positions: the text of a checked list item, a run of typed
        /// text, a single ';', and one open-ended record after the last separator.
        /// </summary>
        private enum ElementType
        {
            UserContact,
            RawEmail,
            Separator,
            Terminator
        }

        /// <summary>
        /// An inclusive character range in textBox.Text. For the text "Ann;" the records are
        /// UserContact 0..2, Separator 3..3 and a Terminator starting at 4. Being a struct, an
        /// entry taken from the list is a copy and must be written back after it is changed.
        /// </summary>
        private struct ElementInfo
        {
            public int StartPostion;
            public int EndPostion;
            public ElementType Type;
        }

        #endregion

        #region Declarations

        /// <summary>
        /// Holds the DataMember values of the checked items. TryDataBinding also reads it as input,
        /// checking each item whose value it contains.
        /// </summary>
        private List<Object> _selectedValues = new List<Object>();
        private ListView _listView;
        private object _dataSource;
        private string _dataMember;
        private string _displayMember;
        /// <summary>
        /// True while TryDataBinding runs; it blocks re-entry and makes listView_ItemChecked ignore
        /// checks made while the list is being filled.
        /// </summary>
        private bool _doingBinding;
        /// <summary>
        /// Kept ordered by position; UpdateTextState rebuilds it from scratch, while the key
        /// handlers edit and shift it one character at a time.
        /// </summary>
        private List<ElementInfo> _positions = new List<ElementInfo>();
        /// <summary>
        /// The drop-down entry that hosts the list view; OnResize keeps its width equal to the
        /// control's.
        /// </summary>
        private RadMenuItem _menuItem;

        #endregion

        #region Construction

        /// <summary>
        /// The list view must exist before CreateMenuItem hosts it and before UpdateTextState reads
        /// its items. With nothing checked, the rebuild leaves an empty text holding only a
        /// Terminator record at 0, replacing the designer's placeholder text.
        /// </summary>
        public MultyCheckedComboBox()
        {
            InitializeComponent();
            CreateListView();
            CreateMenuItem();
            UpdateTextState();
            // The TextBox's own menu offers Paste, which would change the text without updating
            // _positions, so a menu whose Paste goes through PasteText takes its place.
            textBox.ContextMenu = new ContextMenu(new MenuItem[] {
                new MenuItem("&Copy", (s, e) => textBox.Copy()),
                new MenuItem("&Paste", (s, e) => PasteText()),
                new MenuItem("Select &All", (s, e) => textBox.SelectAll()) });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only a different reference triggers a rebind. A value that is not an IList leaves the
        /// list empty.
        /// </summary>
        [Category("Data"), DefaultValue((string)null),
        TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
        public object DataSource
        {
            get { return this._dataSource; }
            set
            {
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    TryDataBinding();
                }
            }
        }

        /// <summary>
        /// The property whose value is collected into SelectedValues and matched against it when
        /// binding. Both this and DisplayMember must be non-empty for any item to be listed.
        /// </summary>
        [Category("Data"), DefaultValue(""),
        Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DataMember
        {
            get { return this._dataMember; }
            set
            {
                if (this._dataMember != value)
                {
                    this._dataMember = value;
                    TryDataBinding();
                }
            }
        }

        /// <summary>
        /// The property whose value, through ToString, becomes each item's text.
        /// </summary>
        [Category("Data"), DefaultValue(""),
        Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DisplayMember
        {
            get { return this._displayMember; }
            set
            {
                if (this._displayMember != value)
                {
                    this._displayMember = value;
                    TryDataBinding();
                }
            }
        }

        /// <summary>
        /// Assigning a different list rebinds and checks the matching items. The getter hands out
        /// the live list, so changing it in place does not rebind, and UpdateSelectionState clears
        /// and refills that same list.
        /// </summary>
        public List<Object> SelectedValues
        {
            get { return _selectedValues; }
            set 
            {
                if(_selectedValues!=value)
                {
                    _selectedValues = value;
                    TryDataBinding();
                }
            }
        }

        /// <summary>
        /// Cuts each typed run out of the current text (the end is inclusive, hence the +1) and
        /// joins them with ';', dropping the trailing one. For "Ann;bob;x;" with runs 4..6 and
        /// 8..8, it returns "bob;x".
        /// </summary>
        public string ManuallyEnteredValues
        {
            get
            {
                StringBuilder result = new StringBuilder();
                foreach(ElementInfo item in _positions)
                {
                    if (item.Type == ElementType.RawEmail)
                    {
                        result.Append(textBox.Text.Substring(item.StartPostion, item.EndPostion - item.StartPostion + 1) + ";");                        
                    }
                }
                if(result.Length > 0)
                {
                    result.Remove(result.Length - 1, 1);
                }
                
                return result.ToString();
            }
            // UpdateTextState calls the getter, so removing the old runs and recording the value
            // at 0, with the value prepended to the text, makes the value the only typed text the
            // rebuild sees. The rebuild then places it after the names: "x@y" with "Ann;" checked
            // gives "Ann;x@y;". An empty value yields the range 0..-1 and adds nothing.
            set
            {
                _positions.RemoveAll(x => x.Type == ElementType.RawEmail);
                ElementInfo element = new ElementInfo()
                {
                    StartPostion = 0,
                    EndPostion = value.Length -1,
                    Type = ElementType.RawEmail
                };
                _positions.Insert(0, element);
                textBox.Text = value + textBox.Text;
                UpdateTextState();
            }
        }

#endregion

        #region Event handlers

        /// <summary>
        /// During binding the text is rebuilt by TryDataBinding itself. Updating the selection
        /// there would clear _selectedValues while later items are still being matched against it.
        /// </summary>
        protected void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_doingBinding)
            {
                return;
            }
            UpdateTextState();
            UpdateSelectionState();
        }

        /// <summary>
        /// A new binding context reruns the bind, so the list reflects the current data source.
        /// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            TryDataBinding();

            base.OnBindingContextChanged(e);
        }

        /// <summary>
        /// The menu item may not exist yet when a resize arrives during construction, hence the
        /// null check. The drop-down height stays fixed at 200.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if(_menuItem != null)
            {
                _menuItem.Size = new Size(Width, 200);
            }
            
            base.OnResize(e);
        }

        /// <summary>
        /// Arrow keys move the caret whole records at a time. Back and Delete adjust the records
        /// before the TextBox removes a character, or suppress the key. Undo, redo, cut and paste
        /// are intercepted because they would change the text without the records following.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if(_positions.Count == 0)
            {
                return;
            }

            int currentPosition = textBox.SelectionStart;
            // The caret maps to the record containing it; a caret at the end of the text falls in
            // the Terminator.
            int currentElementIndex = FindIndexOfCurrentElement(currentPosition);

            // something went wrong
            if(currentElementIndex == -1)
            {
                currentElementIndex = 0;
            }

            // Inside or just after a typed run, the TextBox moves the caret itself. Elsewhere the
            // caret jumps to the start of the previous record: in "Ann;Bo;" a caret at 4 goes to
            // 3, then to 0.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
            {
                if(_positions[currentElementIndex].Type == ElementType.RawEmail
                    || (currentElementIndex > 0 && _positions[currentElementIndex - 1].Type == ElementType.RawEmail))
                {
                    return;
                }
                
                if(currentElementIndex > 0)
                {
                    --currentElementIndex;
                }

                textBox.SelectionStart = _positions[currentElementIndex].StartPostion;
                textBox.SelectionLength = 0;
                e.Handled = true;
                return;
            }
            else if(e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
            {
                // Outside typed runs, the caret jumps to the next record's start; from the last
                // record, the Terminator, it goes to the text end. In "Ann;" a caret at 0 moves to
                // 3, then 4.
                if (_positions[currentElementIndex].Type == ElementType.RawEmail)
                {
                    return;
                }
                if(currentElementIndex < _positions.Count -1)
                {
                    ++currentElementIndex;
                    textBox.SelectionStart = _positions[currentElementIndex].StartPostion;
                    textBox.SelectionLength = 0;
                }
                else if(currentElementIndex ==  _positions.Count - 1)
                {
                    textBox.SelectionStart = textBox.Text.Length;
                    textBox.SelectionLength = 0;
                }
                e.Handled = true;
                return;
            }
            else if( (e.KeyCode == Keys.Back && !e.Alt) || e.KeyCode == Keys.Delete)
            {
                // A selection may span several records, which one-character bookkeeping cannot
                // mirror, so the key only collapses it.
                if (textBox.SelectionLength > 0)
                {
                    textBox.SelectionLength = 0;
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    //break handling since no need to delete any chars
                    return;
                }

                // Back removes the character before the caret, which belongs to the previous
                // record unless the caret is inside a typed run. At the first record the index
                // becomes -1 and the key passes through unchanged.
                ElementInfo el = _positions[currentElementIndex];

                if(e.KeyCode == Keys.Back && el.Type != ElementType.RawEmail)
                {
                    --currentElementIndex;
                }

                if(currentElementIndex >= 0)
                {
                    el = _positions[currentElementIndex];

                    // if something was deleted from here, we'll didn't lost a character on current position
                    if(el.Type == ElementType.RawEmail)
                    {
                        // could not delete character
                        if (e.KeyCode == Keys.Back && currentPosition == el.StartPostion)
                        {
                            // The character before a run's start belongs to another record, so it
                            // is kept.
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                        } 
                        else
                        {
                            // Shrinks the run by the removed character, dropping the record when
                            // it empties, and moves every later record left by one. For run 4..6,
                            // a Delete at 5 gives 4..5.
                            --el.EndPostion;
                            if (el.EndPostion < el.StartPostion)
                            {
                                _positions.RemoveAt(currentElementIndex);
                                UpdatePositions(currentElementIndex, -1);
                            }
                            else
                            {
                                _positions[currentElementIndex] = el;
                                UpdatePositions(currentElementIndex + 1, -1);
                            }
                        }
                    } // here we'll lost a character on current position
                    else
                    {
                        if(el.Type == ElementType.UserContact 
                            || el.Type == ElementType.Terminator )
                        {
                            // Names change only through their checkboxes, and nothing past the
                            // Terminator's start is text.
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                        }
                        else if (el.Type == ElementType.Separator)
                        {
                            // if it is the termination separator
                            // or it is separator that splitting two RawEmail chunks 
                            // just delete it and update the positions
                            if(currentElementIndex == 0  
                                || _positions[currentElementIndex - 1].Type == ElementType.Separator 
                                || ( (currentElementIndex + 1 < _positions.Count) 
                                    && _positions[currentElementIndex + 1].Type == ElementType.Separator))
                            {
                                // A separator goes only when it sits next to another separator or
                                // first. For example, once a run is deleted, "Ann;;" has
                                // separators at 3 and 4; Back at 5 removes the second one, leaving
                                // "Ann;".
                                _positions.RemoveAt(currentElementIndex);
                                UpdatePositions(currentElementIndex, -1);
                            }
                            else
                            {
                                // Removing this separator would merge a name with its neighbour in
                                // the text.
                                e.SuppressKeyPress = true;
                                e.Handled = true;
                            }
                        }
                    }
                }
            } 
            else if(e.Control 
                && (e.KeyCode == Keys.Z 
                || e.KeyCode == Keys.Y 
                || e.KeyCode == Keys.X))
            {
                // Undo, redo and cut would change the text in ways the records do not follow.
                e.SuppressKeyPress = true;
                e.Handled = true;
            } 
            else if(e.Alt && e.KeyCode == Keys.Back)
            {
                // Blocked along with the undo keys above.
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else if((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                // The TextBox's own paste would change the text without updating _positions, so
                // PasteText types the text in instead.
                PasteText();
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Control characters, Backspace among them, pass on, since KeyDown deals with deletion. A
        /// printable character either lengthens a typed run or starts a new one with its own
        /// separator.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                if (_positions.Count == 0)
                {
                    return;
                }

                // A selection is collapsed first, so the character is inserted at its start.
                textBox.SelectionLength = 0;

                int currentPosition = textBox.SelectionStart;
                int currentElementIndex = FindIndexOfCurrentElement(currentPosition);
                
                // The lookup falls back to 0, so the index is in range whenever records exist.
                ElementInfo el = _positions[currentElementIndex];
                if (el.Type != ElementType.RawEmail)
                {
                    if ((currentElementIndex == 0)
                        || ((currentElementIndex > 0) && _positions[currentElementIndex - 1].Type != ElementType.RawEmail))
                    {
                        // user is typing in special area, where he can not do it
                        // we need to allow him typing, but it is impossible in current implementation
                        // we'll catch this character and create addition symbol of himself with record type RawEmail
                        // so creating two ElementInfo each for one character

                        bool seprator = (el.Type == ElementType.Separator);

                        // Tracing "Ann;" with a key typed on its separator at 3: the records
                        // become ';' 3..3, the new run 4..4 and ';' 5..5, the text becomes
                        // "Ann;x;", and the caret goes to 5. Typed at the Terminator at 4 instead,
                        // the run is 4..4 and the new separator 5..5.
                        ElementInfo newElementChar = new ElementInfo()
                        {
                            StartPostion = el.StartPostion,
                            EndPostion = el.StartPostion,
                            // if element was separator and it is terminator we are typing before it
                            // otherwise after
                            Type = seprator ? ElementType.Separator : ElementType.RawEmail
                        };

                        ElementInfo newElementSep = new ElementInfo()
                        {
                            StartPostion = el.StartPostion + 1,
                            EndPostion = el.StartPostion + 1,
                            Type = seprator ? ElementType.RawEmail : ElementType.Separator,
                        };

                        // Shifts the current and all later records by the two inserted characters
                        // before the new records are inserted ahead of them.
                        UpdatePositions(currentElementIndex, 2);
                        
                        _positions.Insert(currentElementIndex, newElementSep);
                        _positions.Insert(currentElementIndex, newElementChar);
                        textBox.Text = textBox.Text.Insert(currentPosition, seprator ? ";" + e.KeyChar : e.KeyChar + ";");
                        textBox.SelectionStart = seprator ? currentPosition + 2 : currentPosition + 1;
                        
                        e.Handled = true;
                        return;
                    }
                }

                // A caret on the separator right after a run types at that run's end, so the run
                // is lengthened instead. The key is left unhandled, so the TextBox inserts the
                // character itself.
                if(el.Type != ElementType.RawEmail)
                {
                    --currentElementIndex;
                    el = _positions[currentElementIndex];
                }

                el.EndPostion++;
                _positions[currentElementIndex] = el;
                // Each record after the run moves right by one: for "bob;" with the caret at 3,
                // the run grows to 0..3 and the separator moves to 4.
                UpdatePositions(currentElementIndex + 1, 1);  
            }
        }

        /// <summary>
        /// Types the clipboard's text in one character at a time, as textBox_KeyPress takes a key,
        /// so the records shift in step. Line breaks and other control characters are left out.
        /// </summary>
        private void PasteText()
        {
            // If the clipboard holds no text, GetText returns an empty string and nothing is
            // typed.
            foreach (char c in Clipboard.GetText())
            {
                KeyPressEventArgs args = new KeyPressEventArgs(c);
                // When the handler reports Handled, it has already inserted the character along
                // with a new separator and set the caret.
                textBox_KeyPress(textBox, args);
                if (!args.Handled && !Char.IsControl(c))
                {
                    // A key not handled is inserted by the TextBox itself, so here it is inserted
                    // at the caret.
                    int position = textBox.SelectionStart;
                    // The caret is read before Text is replaced and restored after it.
                    textBox.Text = textBox.Text.Insert(position, c.ToString());
                    textBox.SelectionStart = position + 1;
                }
            }
        }

        /// <summary>
        /// A click selects the whole record under the pointer. A later Back or Delete then only
        /// clears that selection, and a typed key inserts at its start. In "Ann;bob;", a click on
        /// the 'o' selects 4..6.
        /// </summary>
        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            int charIndex = textBox.GetCharIndexFromPosition(e.Location);
            int currentIndex = FindIndexOfCurrentElement(charIndex);
            if( currentIndex == -1){
                return;
            }

            ElementInfo el = _positions[currentIndex];
            textBox.SelectionStart = el.StartPostion;
            textBox.SelectionLength = el.EndPostion - el.StartPostion + 1;
        }
        #endregion

        #region Initialization helpers

        /// <summary>
        /// Only one list view is ever made: a single hidden-header column of checkable rows. Each
        /// check or uncheck raises listView_ItemChecked.
        /// </summary>
        private void CreateListView()
        {
            if(_listView == null)
            {
                _listView = new ListView();
                // Do not show too much.
                _listView.View = View.Details;
                _listView.HeaderStyle = ColumnHeaderStyle.None;
                _listView.CheckBoxes = true;
                _listView.FullRowSelect = true;
                _listView.Dock = DockStyle.Fill;
                _listView.Columns.Add("Item Column", 200);
                // track changes
                _listView.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked);
            }
        }

        /// <summary>
        /// The entry has no padding, border or painting of its own, so only the hosted list view
        /// shows when the drop-down opens. OnResize sets its first width.
        /// </summary>
        private void CreateMenuItem()
        {
            _menuItem = new RadMenuItem();
            
            _menuItem.AutoSize = false;
            Padding p = new Padding(0);
            _menuItem.Padding = p;
            _menuItem.BorderThickness = p;
            _menuItem.ShouldPaint = false;
            _menuItem.Alignment = ContentAlignment.TopLeft;
            _menuItem.Children.Add(new RadHostItem(_listView));
            this.dropDownButton.Items.Add(_menuItem);
            OnResize(null);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// The typed text must be read before _positions is cleared, since the getter depends on
        /// it. Names come first, then every typed run merged into one record, then the Terminator.
        /// With "Ann" and "Bo" checked and typed runs "x" and "y", the text is "Ann;Bo;x;y;": Ann
        /// 0..2, ';' 3, Bo 4..5, ';' 6, run 7..9, ';' 10, Terminator from 11.
        /// </summary>
        private void UpdateTextState()
        {
            StringBuilder newValue = new StringBuilder();
            string manuallyEnteredValues =  ManuallyEnteredValues;
            _positions.Clear();

            foreach (ListViewItem item in _listView.Items)
            {
                if (item == null || !item.Checked)
                {
                    continue;
                }
                // record of contact name
                ElementInfo element = new ElementInfo()
                {
                    StartPostion = newValue.Length,
                    Type = ElementType.UserContact
                };

                newValue.Append(item.Text + ";");
                element.EndPostion = element.StartPostion + item.Text.Length - 1;
                _positions.Add(element);
                // recod of separator
                element = new ElementInfo()
                {
                    StartPostion = newValue.Length - 1,
                    EndPostion = newValue.Length - 1,
                    Type = ElementType.Separator
                };
                _positions.Add(element);
            }

            if (!String.IsNullOrEmpty(manuallyEnteredValues))
            {
                // record of raw typed emails
                ElementInfo element = new ElementInfo()
                {
                    StartPostion = newValue.Length,
                    EndPostion = newValue.Length + manuallyEnteredValues.Length - 1,
                    Type = ElementType.RawEmail
                };
                _positions.Add(element);
                newValue.Append(manuallyEnteredValues + ";");
                // recod of separator
                element = new ElementInfo()
                {
                    StartPostion = newValue.Length - 1,
                    EndPostion = newValue.Length - 1,
                    Type = ElementType.Separator
                };
                _positions.Add(element);
            }

            // append special record of Terminator to be able find last element
            // and correctly skip enything in text right of him
            ElementInfo terminationElement = new ElementInfo()
            {
                StartPostion = newValue.Length,
                EndPostion = Int32.MaxValue / 10,
                Type = ElementType.Terminator
            };
            // Its end, Int32.MaxValue / 10, covers every caret at or past the text end while
            // leaving headroom below Int32.MaxValue for the shifts applied in UpdatePositions.
            _positions.Add(terminationElement);

            // finally apply all data to textbox control
            textBox.Text = newValue.ToString();
        }

        /// <summary>
        /// Fill the <see cref="SelectedValues"/> property with the <see cref="DataMember"/> values according to checked state.
        /// </summary>
        private void UpdateSelectionState()
        {           
            if (_selectedValues == null)
            {
                _selectedValues = new List<Object>();
            }
            _selectedValues.Clear();

            foreach (ListViewItem item in _listView.Items)
            {
                if (item == null || !item.Checked)
                {
                    continue;
                }

                // The property is looked up on each item's own source object. The first item that
                // lacks it stops the loop, leaving the values gathered so far.
                PropertyInfo prop = item.Tag.GetType().GetProperty(DataMember);
                if (prop == null)
                {
                    return;
                }

                object itemDataValue = prop.GetValue(item.Tag, null); 
                _selectedValues.Add(itemDataValue);
            }
        }

        /// <summary>
        /// Fill the <see cref="_listView"/> with the data from <see cref="_dataSource"/> using <see cref="_dataMember"/> and <see cref="_displayMember"/> properties.
        /// </summary>        
        private void TryDataBinding()
        {
            // Setting Checked below would raise ItemChecked, and the property setters call back
            // here, so the flag stops nested runs.
            if (this._doingBinding)
                return;

            this._doingBinding = true;
            try
            {
                if (_listView == null)
                {
                    CreateListView();
                }

                // Clearing the items and rebuilding the text first means a bind that stops early
                // still leaves only the typed text shown.
                _listView.Items.Clear();
                UpdateTextState();

                if (string.IsNullOrEmpty(DisplayMember) || string.IsNullOrEmpty(DataMember))
                {
                    return;
                }

                IList list = _dataSource as IList;
                if (list == null || list.Count == 0)
                {
                    return;
                }

                // Both properties are resolved once, on the first element's type, and reused for
                // every element, so all elements are expected to share that type.
                PropertyInfo displayProp = list[0].GetType().GetProperty(DisplayMember);
                PropertyInfo dataProp = list[0].GetType().GetProperty(DataMember);
                if (displayProp == null || dataProp == null)
                {
                    return;
                }

                foreach (object item in list)
                {
                    ListViewItem lvItem = new ListViewItem(displayProp.GetValue(item, null).ToString());
                    // The source object is kept so UpdateSelectionState can read its DataMember
                    // value later.
                    lvItem.Tag = item;
                    object itemDataValue = dataProp.GetValue(item, null);
                    lvItem.Checked = false;

                    if (_selectedValues != null)
                    {
                        // Contains compares with Equals, so boxed values such as integers match by
                        // value.
                        bool contains = _selectedValues.Contains(itemDataValue);
                        lvItem.Checked = contains;
                    }

                    _listView.Items.Add(lvItem);
                }

                // Rebuilds the text so the names of the pre-checked items appear.
                UpdateTextState();
            }
            finally
            {
                this._doingBinding = false;
            }
        }

        /// <summary>
        /// Adds the shift to both ends of every record from the given index onward, writing each
        /// copy back. A shift of -1 from a separator at 6..6 gives 5..5.
        /// </summary>
        private void UpdatePositions(int index, int shift)
        {
            for (int i = index; i < _positions.Count; i++)
            {
                ElementInfo pos = _positions[i];
                pos.StartPostion += shift;
                pos.EndPostion += shift;
                _positions[i] = pos;
            }
        }

        /// <summary>
        /// Returns the first record whose inclusive range holds the position, or 0 when none does.
        /// In "Ann;" position 3 gives the separator at index 1, and any position from 4 on gives
        /// the Terminator.
        /// </summary>
        private int FindIndexOfCurrentElement(int currentPosition)
        {
            int result = _positions.FindIndex(x => x.StartPostion <= currentPosition 
                        && ! (x.EndPostion < currentPosition));
            if (result < 0)
            {
                return 0;
            }
            return result;
        }
        #endregion

    }
}
