/*
 * OnCreateObject wraps each given XML node as a CategoryCode, and the constructor makes the list
 * require unique keys.
 */
using GalsaNex.Pharmacy.DataInterface;
using System.Xml;

namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
    class CategoryCodeList : DataListBase<CategoryCode>
    {
        internal CategoryCodeList(XmlNode node) : base(node, "Category")
        {
            _requireUniqueKey = true;
        }

        protected override CategoryCode OnCreateObject(XmlNode node)
        {
            return new CategoryCode(node);
        }
    }
}
