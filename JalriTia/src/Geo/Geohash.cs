namespace JalriTia.Geo
{
    /// <summary>
    /// Geohash cells (base-32 alphabet "0123456789bcdefghjkmnpqrstuvwxyz") and their neighbours.
    /// </summary>
    public static class Geohash
    {
        public enum Direction
        {
            Top = 0,
            Right = 1,
            Bottom = 2,
            Left = 3
        }

        private const string Base32 = "0123456789bcdefghjkmnpqrstuvwxyz";

        // Neighbour and border tables per direction, for cells of even and of odd length.
        private static readonly string[][] Neighbors =
        {
            new[] { "p0r21436x8zb9dcf5h7kjnmqesgutwvy", "bc01fg45238967deuvhjyznpkmstqrwx" },
            new[] { "bc01fg45238967deuvhjyznpkmstqrwx", "p0r21436x8zb9dcf5h7kjnmqesgutwvy" },
            new[] { "14365h7k9dcfesgujnmqp0r2twvyx8zb", "238967debc01fg45kmstqrwxuvhjyznp" },
            new[] { "238967debc01fg45kmstqrwxuvhjyznp", "14365h7k9dcfesgujnmqp0r2twvyx8zb" }
        };

        private static readonly string[][] Borders =
        {
            new[] { "prxz", "bcfguvyz" },
            new[] { "bcfguvyz", "prxz" },
            new[] { "028b", "0145hjnp" },
            new[] { "0145hjnp", "028b" }
        };

        /// <summary>
        /// The cell of the same length next to hash in the given direction.
        /// </summary>
        public static string CalculateAdjacent(string hash, Direction direction)
        {
            hash = hash.ToLower();
            char last = hash[hash.Length - 1];
            int type = hash.Length % 2;
            int dir = (int)direction;
            string parent = hash.Substring(0, hash.Length - 1);
            if (Borders[dir][type].IndexOf(last) != -1 && parent.Length > 0)
            {
                parent = CalculateAdjacent(parent, direction);
            }
            return parent + Base32[Neighbors[dir][type].IndexOf(last)];
        }
    }
}
