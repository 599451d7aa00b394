/*
 * Describes one question type: a bit mask that is matched against a question's type flags, a
 * display name, a time limit in minutes, a question count and an error limit, plus menu and
 * default-check switches that both start true.
 */
namespace teacher.module.Models
{
    public class TypeItem
    {
        public int mask;

        string _name;
        public string name { get => _name; set => _name = value; }

        int _minutes;
        public int minutes { get => _minutes; set => _minutes = value; }

        int _questionCount;
        public int questionCount { get => _questionCount; set => _questionCount = value; }

        int _maxErrors;
        public int maxErrors { get => _maxErrors; set => _maxErrors = value; }

        bool _showInMenu = true;
        public bool showInMenu { get => _showInMenu; set => _showInMenu = value; }

        bool _checkedByDefault = true;
        public bool checkedByDefault { get => _checkedByDefault; set => _checkedByDefault = value; }

    }
}
