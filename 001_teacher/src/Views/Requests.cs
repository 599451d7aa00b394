using System.Threading.Tasks;

namespace teacher.api
{
    /// <summary>
    /// Account requests made by the user page. No line of the code names an account server, so
    /// every request answers as a refusing server would.
    /// </summary>
    public static class Requests
    {
        public class LogInResult
        {
            public bool ok;
            public string token;
        }

        public class SupportData
        {
            public string error_code;
        }

        public class SupportDataResult
        {
            public bool ok;
            public SupportData support_data;
        }

        public static Task<LogInResult> LogIn(string login, string password)
        {
            return Task.FromResult(new LogInResult { ok = false });
        }

        public static Task<SupportDataResult> GetSupportData()
        {
            return Task.FromResult(new SupportDataResult { ok = false });
        }
    }
}
