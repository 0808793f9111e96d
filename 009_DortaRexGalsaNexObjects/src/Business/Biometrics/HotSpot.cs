/*
 * Describes a rectangular clickable region with a key code, position, size and text, plus a
 * WinForms Label placed at scaled coordinates. A predefined spot uses its enum value as both its
 * key code and its index into PredefinedNames for the display text. A custom spot needs a key code
 * at or above the number of predefined names (8), so the two kinds cannot share a code. Both
 * constructors fill the fields and build the label in CreateHotSpot. PerformClick raises Clicked
 * with a fresh HotSpotClickedArgs and reports whether any handler marked it handled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{

    public class HotSpot 
    {

        public int KeyCode { get; private set; }
        public int XPos { get; private set; }
        public int YPos { get; private set; }
        public int XSize { get; private set; }
        public int YSize { get; private set; }
        public string Name { get; private set; }
        public string Text { get; set; }
        public bool Visible { get; set; } 
        /// <summary>
        /// Stays Custom unless the first constructor gets a non-Custom value.
        /// </summary>
        public PredefinedHotSpots HotspotType = PredefinedHotSpots.Custom;

        /// <summary>
        /// Null until CreateHotSpot runs, so a spot built from an enum value that matches no switch
        /// case has no label.
        /// </summary>
        public Label HotSpotLabel;

        public event HotSpotClickEvent Clicked;

        /// <summary>
        /// The order must match the integer values of PredefinedHotSpots, because the text is
        /// looked up by (int)hotspot. The array's Length is also the lowest key code a custom spot
        /// may use.
        /// </summary>
        public static readonly string[] PredefinedNames =
        {        
            "Accept",
            "Decline",
            "Clear",
            "OK",
            "<-Back",
            "Next->",
            "List Meds",
            "Exit"
        };


        public HotSpot(PredefinedHotSpots hotspot, int xPos, int yPos, int xSize, int ySize )
        {
            // The enum's integer value is both the key code and the index into PredefinedNames.
            int val = (int)hotspot;

            string PredefinedText = PredefinedNames[val];
            if (hotspot != PredefinedHotSpots.Custom) 
                this.HotspotType = hotspot;

            // Every listed case makes the same call, with the enum name as Name and the looked-up
            // caption as Text. Any other value reaches default, which sets no fields and builds no
            // label.
            switch (hotspot)
            {
                case PredefinedHotSpots.Yes:
                    CreateHotSpot((int)hotspot, xPos, yPos, xSize, ySize, hotspot.ToString(), PredefinedText);
                    break;
                case PredefinedHotSpots.No:
                    CreateHotSpot((int)hotspot, xPos, yPos, xSize, ySize, hotspot.ToString(), PredefinedText);
                    break;
                case PredefinedHotSpots.Clear:
                    CreateHotSpot((int)hotspot, xPos, yPos, xSize, ySize, hotspot.ToString(), PredefinedText);
                    break;
                case PredefinedHotSpots.OK:
                    CreateHotSpot((int)hotspot, xPos, yPos, xSize, ySize, hotspot.ToString(), PredefinedText);
                    break;
                case PredefinedHotSpots.Back:
                    CreateHotSpot((int)hotspot, xPos, yPos, xSize, ySize, hotspot.ToString(), PredefinedText);
                    break;
                case PredefinedHotSpots.Next:
                    CreateHotSpot((int)hotspot, xPos, yPos, xSize, ySize, hotspot.ToString(), PredefinedText);
                    break;
                case PredefinedHotSpots.List:
                    CreateHotSpot((int)hotspot, xPos, yPos, xSize, ySize, hotspot.ToString(), PredefinedText);
                    break;
                case PredefinedHotSpots.Exit:
                    CreateHotSpot((int)hotspot, xPos, yPos, xSize, ySize, hotspot.ToString(), PredefinedText);
                    break;
                default:
                    break;
            }
        }

        public HotSpot(int keycode, int xPos, int yPos, int xSize, int ySize, string name, string text)
        {
            // Codes below PredefinedNames.Length are reserved. For example, keycode 5 throws and
            // keycode 8 is accepted.
            if (keycode < HotSpot.PredefinedNames.Length)
            {
                throw new IndexOutOfRangeException("Invalid Custom HotStop keycode");
            }
            else
                CreateHotSpot(keycode, xPos, yPos, xSize, ySize, name, text);
        }

        /// <summary>
        /// Returns false when nothing is subscribed. Otherwise every handler gets the same args
        /// object, so the result is whatever Handled holds after the last handler runs.
        /// </summary>
        public bool PerformClick(object sender)
        {
            if(Clicked != null)
            {
                HotSpotClickedArgs args = new HotSpotClickedArgs(this);
                Clicked.Invoke(sender, args);
                return args.Handled;
            }

            return false;
        }

        protected void CreateHotSpot(int keycode, int xPos, int yPos, int xSize, int ySize, string name, string text)
        {
            this.KeyCode = keycode;
            this.XPos = xPos;
            this.YPos = yPos;
            this.XSize = xSize;
            this.YSize = ySize;
            this.Name = name;
            this.Text = text;
            // A new spot starts hidden and the caller must set Visible.
            this.Visible = false;

            // Scales hot-spot coordinates to label pixels. For example, XPos 120 and YPos 40 give
            // 240.99 and 100.0, which round to a label at (241, 97) once 3 is taken off y.
            double labelX = Convert.ToDouble(XPos) * 2.00833333333333;
            double labelY = Convert.ToDouble(YPos) * 2.50000000000000;

            // AutoSize is on, so the zero width in Size is replaced when the label lays out its
            // text.
            this.HotSpotLabel = new Label
            {
                AutoSize = true,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, 
                    System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                Location = new System.Drawing.Point(Convert.ToInt32(labelX), Convert.ToInt32(labelY)-3),
                Name = "Label_" + name,
                Size = new System.Drawing.Size(0, 13),
                Text = text,
                TabIndex = 0
            };            
        }
    }

    /// <summary>
    /// Passed to Clicked handlers; Handled starts false, and PerformClick returns it.
    /// </summary>
    public class HotSpotClickedArgs : EventArgs
    {
        public HotSpot HotSpot { get; private set; }
        public bool Handled { get; set; }

        public HotSpotClickedArgs(HotSpot hotSpot)
        {
            this.Handled = false;
            this.HotSpot = hotSpot;
        }
    }
}
