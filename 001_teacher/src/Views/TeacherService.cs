namespace teacher.module.Services
{
    /// <summary>
    /// State of the teacher account service. Nothing in this build reports an expired access, so
    /// the flag stays false.
    /// </summary>
    public static class TeacherService
    {
        public static bool expired;
    }
}
