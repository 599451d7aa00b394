/*
 * Holds the question items of one package, with a list that starts empty.
 */
using System.Collections.Generic;

namespace teacher.module.Models
{
    public class QuestionPackage
    {
        public List<QuestionItem> items = new List<QuestionItem>();
    }
}
