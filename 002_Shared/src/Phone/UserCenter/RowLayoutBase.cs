/*
 * A RowLayout that gets picture sizes from RenvetoControlLogic and runs removal calls only while
 * it is attached to a parent.
 */
namespace Shared.Phone.UserCenter
{
    public class RowLayoutBase : RowLayout
    {
        public RowLayoutBase() : base()
        {
        }

        public int GetPictrueRealSize(int i_size)
        {
            return RenvetoControlLogic.Current.GetPictrueRealSize(i_size);
        }

        public override void RemoveFromParent()
        {
            if (Parent != null)
            {
                base.RemoveFromParent();
            }
        }

        /// <summary>
        /// RemoveAll is also skipped when detached, so calling it on a row with no parent leaves
        /// the children in place.
        /// </summary>
        public override void RemoveAll()
        {
            if (Parent != null)
            {
                base.RemoveAll();
            }
        }
    }
}
