/*
 * Wraps a list of Marathon entries that starts empty rather than null.
 */
using System.Collections.Generic;
using teacher.Services;

namespace teacher.module.Models
{
    public class MarathonList
    {
        public List<Marathon> list = new List<Marathon>();
    }

}
