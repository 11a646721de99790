/*
 * Computes a base-3 polynomial hash of a string's characters, returning 0 for null or empty keys.
 */
namespace CSharp_DotNet
{
    public class HashCodeHelper
    {
        public static int GetHashCode(string key)
        {
            return HashCodeProcess(key);
        }

        private static int Pow = 3;
        static int HashCodeProcess(string key)
        {
            int Hashcode = 0;
            if(key!=null && key.Length > 0)
            {
                Hashcode = 0;
                for (int i = 0; i < key.Length; i++)
                {
                    // For "ab": 0*3+97=97, then 97*3+98=389.
                    Hashcode = Hashcode * Pow + (int)key[i];
                }
            }
            return Hashcode;

        }
    }
}
