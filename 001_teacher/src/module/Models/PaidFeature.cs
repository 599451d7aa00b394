/*
 * Feature identifiers numbered 0 (Search) to 6 (RemoveDuplicates) in declaration order.
 */
namespace teacher.module.Models
{
    public enum PaidFeature
    {
        Search,
        Exam,
        Errors,
        Questions,
        Literature,
        LiteratureSearchAndBookmarks,
        RemoveDuplicates

    }


}
