namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// Wraps a value with a selection flag for pick lists; the flag is not persisted or serialized.
    /// </summary>
    public class InfoCategoryPickableValue
    {
        private bool _selected;
        private InfoCategoryValue _value;

        public InfoCategoryPickableValue(InfoCategoryValue value)
        {
            _value = value;
        }

        public InfoCategoryValue GetValue()
        {
            return _value;
        }

        public string CategoryName
        {
            get
            {
                return _value.CategoryName;
            }
        }

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }

        public string OrderText
        {
            get
            {
                return _value.OrderText;
            }
        }
    }
}
