using System.Collections.Generic;

namespace teacher.module.Models
{
    /// <summary>
    /// A saved run through chosen questions. dateCreated holds the creation ticks and also
    /// serves as its id in Prefs.lastMarathonId.
    /// </summary>
    public class Marathon
    {
        public int id;
        public string name;
        public long dateCreated;
        public string topicId;
        public List<MarathonQuestion> questions = new List<MarathonQuestion>();
    }
}
