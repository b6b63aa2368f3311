namespace GarviRex.Forms.Features.VerifyYou
{
    /// <summary>
    /// Damm check digit: a code is valid when running all its digits, check digit included,
    /// through the quasigroup table ends at 0.
    /// </summary>
    public static class DammAlgorithm
    {
        private static readonly int[,] Table =
        {
            { 0, 3, 1, 7, 5, 9, 8, 6, 4, 2 },
            { 7, 0, 9, 2, 1, 5, 4, 8, 6, 3 },
            { 4, 2, 0, 6, 8, 7, 1, 3, 5, 9 },
            { 1, 7, 5, 0, 9, 8, 3, 4, 2, 6 },
            { 6, 1, 2, 3, 0, 4, 5, 9, 7, 8 },
            { 3, 6, 7, 4, 2, 0, 9, 5, 8, 1 },
            { 5, 8, 6, 9, 7, 2, 0, 1, 3, 4 },
            { 8, 9, 4, 5, 3, 6, 2, 0, 1, 7 },
            { 9, 4, 3, 8, 6, 1, 7, 2, 0, 5 },
            { 2, 5, 8, 1, 4, 3, 6, 7, 9, 0 }
        };

        public static bool Validate(string number)
        {
            if (string.IsNullOrEmpty(number))
                return false;

            var interim = 0;
            foreach (var c in number)
            {
                if (c < '0' || c > '9')
                    return false;

                interim = Table[interim, c - '0'];
            }

            return interim == 0;
        }
    }
}
