using Newtonsoft.Json;
using System.Collections.Generic;

namespace teacher.module.Models
{
    /// <summary>
    /// Stores chosen answers as bytes, so each answer index must fit in 0 to 255.
    /// </summary>
    public class MarathonQuestion
    {
        public string id;
        public List<byte> answers = new List<byte>();

        /// <summary>
        /// The question this entry stands for, matched against QuestionItem.name.
        /// </summary>
        [JsonIgnore]
        public string itemName => id;
    }

}
