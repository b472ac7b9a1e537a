    /// <summary>
    /// Holds one integer array, HurdlesTag, and has no behaviour of its own.
    /// </summary>
    public class HurdleIndex
    {
        public int[] HurdlesTag;
    }
