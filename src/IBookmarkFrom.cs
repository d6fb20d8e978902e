namespace LANNOLOR.Amelia.Tools.BookmarkUI
{
    /// <summary>
    /// The view that BookmarkPresenter drives; BookmarkForm implements it.
    /// </summary>
    public interface IBookmarkFrom
    {
    }
}
