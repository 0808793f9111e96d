/*
 * Gives column-specific comparisons of ClientAppRelease rows to a list view sorting base class. It
 * returns true with a result for columns 0 to 2 when both rows, and for column 2 both start dates,
 * are present; otherwise it returns false with result 0.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Deployment;
namespace DortaRex.GalsaNex.Controls.Deployment
{
    internal class ReleaseListSorterer : BaseListViewSorterer<ClientAppRelease>
    {
        #region Construction

        public ReleaseListSorterer( int columnIndex, SortOrder sortOrder )
            : base( columnIndex, sortOrder )
        {
            
        }
        #endregion Construction

        #region Protected methods

        protected override bool CustomCompareTo( ClientAppRelease x, ClientAppRelease y, int columnIndex, out int result )
        {
            result = 0;
            if( x != null
                && y != null)
            {
                switch( columnIndex )
                {
                    case 0:
                        // Versions compare as text, ignoring case, not as numbers: "10.0" sorts
                        // before "9.0" because '1' comes before '9'.
                        result = String.Compare( x.Version, y.Version, StringComparison.OrdinalIgnoreCase );
                        return true;
                    case 1:
                        result = x.IsPublic.CompareTo( y.IsPublic );
                        return true;
                    case 2:
                    {
                        // StartDate is nullable. If either date is null, the case breaks out and
                        // returns false.
                        if(  x.StartDate != null
                             && y.StartDate != null )
                        {
                            result = x.StartDate.Value.CompareTo( y.StartDate.Value );
                            return true;
                        }
                    }
                        break;
                }
            }

            return false;
        }
        #endregion Protected methods
    }
}
