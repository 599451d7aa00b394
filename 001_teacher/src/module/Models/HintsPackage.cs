/*
 * Groups hint items into one package, with a list that starts empty.
 */
using System.Collections.Generic;

namespace teacher.module.Models
{
    public class HintsPackage
    {
        public List<HintData> items = new List<HintData>();
    }
}
