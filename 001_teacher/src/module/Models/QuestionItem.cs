/*
 * Models a quiz question read from JSON: its text, answers, the indices of the right answers,
 * category, image and tags. Several JsonIgnore properties give read-only views of it, such as a
 * display title built from the configured question types and the user's category preference. The
 * image is read from a password-protected zip entry held by the shared MockDataStore, so that
 * store must be registered with DependencyService and loaded before getImage or title is used.
 * similarTo compares two questions by their content, not by id.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using teacher.module.Services;
using teacher.Services;
using Xamarin.Forms;

namespace teacher.module.Models
{
    public class QuestionItem
    {
        string _id;
        public string id { get => _id; set => _id = value; }

        QuestionTypeMask _itemType;
        public QuestionTypeMask itemType { get => _itemType; set => _itemType = value; }

        string _category;
        public string category { get => _category; set => _category = value; }

        string _shortCategory;
        public string shortCategory { get => _shortCategory; set => _shortCategory = value; }

        string _question;
        public string question { get => _question; set => _question = value; }

        long _order;
        public long order { get => _order; set => _order = value; }

        List<string> _answers;
        public List<string> answers { get => _answers; set => _answers = value; }

        List<int> _rightAnswers;
        public List<int> rightAnswers { get => _rightAnswers; set => _rightAnswers = value; }

        string _comment;
        public string comment { get => _comment; set => _comment = value; }

        bool _special = false;
        public bool special { get => _special; set => _special = value; }

        string _image;
        public string image { get => _image; set => _image = value; }

        bool _disableRandom = false;
        public bool disableRandom { get => _disableRandom; set => _disableRandom = value; }

        public List<string> tags;
        public bool morphological;
        public string special_type;
        public string special_id;

        /// <summary>
        /// These aliases expose id and itemType under other names and stay out of JSON, so the
        /// values are not serialized twice.
        /// </summary>
        [JsonIgnore]
        public string name => id;
        [JsonIgnore]
        public QuestionTypeMask type => itemType;
        [JsonIgnore]
        public int type_mask => (int)itemType;
        [JsonIgnore]
        public string title => categoryWithType;

        /// <summary>
        /// Returns false instead of throwing when tags is null.
        /// </summary>
        public bool HasTag(string tag)
        {
            return tags != null && tags.Contains(tag);
        }


        /// <summary>
        /// Builds the display category, prefixing the type name only when more than one type is
        /// configured and that name differs from the category. For example, type "B" with
        /// shortCategory "Signs" gives "B/Signs", but with a single configured type it gives just
        /// "Signs".
        /// </summary>
        [JsonIgnore]
        public string categoryWithType
        {
            get
            {
                MockDataStore ds = DependencyService.Get<MockDataStore>();

                if(ds.config.cfg.itemTypes.Count > 1)
                {
                    // Picks the first configured type whose mask contains every flag of this
                    // question's type, so an itemType of 0 matches the first entry. When nothing
                    // matches, the bare category is returned.
                    var itemType = ds.config.cfg.itemTypes.Find(x => ((QuestionTypeMask)x.mask).HasFlag(this.itemType));
                    // Prefs.useFullCategories chooses between category and shortCategory in both
                    // branches.
                    if(Prefs.useFullCategories)
                    {
                        if(itemType != null && itemType.name != this.category)
                        {
                            return itemType.name + "/" + this.category;
                        } else
                        {
                            return this.category;
                        }
                    } else
                    {
                        if (itemType != null && itemType.name != this.shortCategory)
                        {
                            return itemType.name + "/" + this.shortCategory;
                        }
                        else
                        {
                            return this.shortCategory;
                        }
                    }
                } else
                {
                    if (Prefs.useFullCategories)
                    {
                        return this.category;
                    } else
                    {
                        return this.shortCategory;
                    }
                }
            }
        }

        [JsonIgnore]
        public ImageSource getImage
        {
            get
            {
                MockDataStore ds = DependencyService.Get<MockDataStore>();
                ZipEntry ze;
                // Returns null when there is no image name or when the name is not a key in the
                // store's files.
                if (!string.IsNullOrEmpty(image) && ds.files.TryGetValue(image, out ze))
                {
                    MemoryStream stream = new MemoryStream();
                    // Extracts the entry into memory, using ProjectSettings.uniKey written twice
                    // as the password.
                    ze.ExtractWithPassword(stream, ProjectSettings.uniKey + ProjectSettings.uniKey);
                    // Rewinds the stream so the image is read from its start; each access to
                    // getImage extracts the entry again.
                    stream.Position = 0;
                    return ImageSource.FromStream(() => { return stream; });
                }

                return null;
            }
        }


        /// <summary>
        /// Treats two questions as alike when their images match (both absent or with equal names),
        /// their answer and right-answer counts are equal, their question text is the same, their
        /// first right answers have the same text, and every answer of x appears in y. Answer order
        /// does not matter. Both questions need non-null answers and rightAnswers, with at least
        /// one right-answer index that lies inside answers, or the indexing throws.
        /// </summary>
        private bool EqualityComparer(QuestionItem x, QuestionItem y)
        {
            // An image on one question and none on the other means the two are different.
            if (!String.IsNullOrEmpty(x.image) && string.IsNullOrEmpty(y.image) ||
                String.IsNullOrEmpty(x.image) && !string.IsNullOrEmpty(y.image)
                )
            {
                return false;
            }

            if (!string.IsNullOrEmpty(y.image) &&
                !string.IsNullOrEmpty(x.image) &&
                x.image != y.image)
            {
                return false;
            }

            if (x.answers.Count != y.answers.Count)
            {
                return false;
            }

            if (x.rightAnswers.Count != y.rightAnswers.Count)
            {
                return false;
            }

            if (x.question != y.question)
            {
                return false;
            }

            // Compares only the first right answer, and by its text, so the indices may differ
            // after shuffling: answers [a,b] with right [1] and answers [b,a] with right [0] both
            // give "b".
            if (x.answers[x.rightAnswers[0]] != y.answers[y.rightAnswers[0]])
            {
                return false;
            }

            // With equal counts, finding each answer of x in y means the two hold the same answers
            // when there are no duplicates.
            for (int i = 0; i < x.answers.Count; i++)
            {
                if (y.answers.ConvertAll(delegate (string z) { return z; }).Contains(x.answers[i]) != true)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the content comparison above to this question and x, so x must not be null.
        /// </summary>
        public bool similarTo(QuestionItem x)
        {
            return EqualityComparer(this, x);
        }
    }
}
