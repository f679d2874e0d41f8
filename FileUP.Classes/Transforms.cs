/*
 * Holds the Transform entries as a list, one per JSON array item.
 */
using System.Collections.Generic;

namespace FileUP.Classes
{
    public class Transforms
    {
        public List<Transform> Transform { get; set; }
    }
}
