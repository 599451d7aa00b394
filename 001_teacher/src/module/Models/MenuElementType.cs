/*
 * Enumerates the menu entries; values take implicit integers from 0 (DatabaseSelector) to 10
 * (Activation).
 */
namespace teacher.module.Models
{
    public enum MenuElementType
    {
        DatabaseSelector,
        AllQuestions,
        Regulations,
        Errors,
        Search,
        Landing,
        Favorite,
        ExamSelector,
        Exam,
        Settings,
        Activation,

    }






}
