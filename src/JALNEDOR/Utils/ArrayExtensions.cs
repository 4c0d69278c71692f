namespace JALNEDOR.Utils
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Return one element picked at random
        /// </summary>
        public static T Random<T>(this T[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }
    }
}
