/*
 * Wraps a List<T> with an id, a nullable lastId and a count; count is not derived from the list.
 */
using System.Collections.Generic;

namespace Models {
    public class EntityItem<T> {
        public int id { get; set; }
        public int? lastId { get; set; }
        public int count { get; set; }
        public List<T> data { get; set; }
    }
}
