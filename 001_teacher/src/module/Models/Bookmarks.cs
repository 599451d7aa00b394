/*
 * Wraps a list of Bookmark entries that starts empty rather than null.
 */
using System.Collections.Generic;
using teacher.Services;

namespace teacher.module.Models
{
    public class Bookmarks
    {
        public List<Bookmark> list = new List<Bookmark>();
    }
}
