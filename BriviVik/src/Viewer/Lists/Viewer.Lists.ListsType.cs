/*
 * Kinds of viewer list; values 1 to 3 equal those of AnnotationType.
 */
namespace BriviVik.Viewer.Lists
{
    //리스트 종류
    public enum EM_ListsType
    {
        All = 0,
        BookMark = 1,
        Highlight = 2,
        Memo = 3,
    }

}
