/*
 * Holds an integer value next to a text item; ToString returns only the text, so anything that
 * shows the object as a string shows the text, not the number.
 */
namespace VeldeRel
{
    #region Using Directives


    #endregion

    #region ComboItem

    public class ComboItem
    {
        #region Local Variables Declaration
        public int Value;
        public string strItem;
        #endregion
        #region Constructor

        public ComboItem(int Tag, string Item)
        {
            Value = Tag;
            strItem = Item;
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return strItem;
        }

        #endregion
    }

    #endregion
}
