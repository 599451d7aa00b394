namespace teacher.module.Models
{
    public enum ExamAnswerMode
    {
        RefToMarkedAnswer
    }
}
