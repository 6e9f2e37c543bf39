/*
 * Holds a listing user's account data under one property, named data in lowercase.
 */

namespace Obsalin
{
    public class OlxUser
    {
        public OlxUserData data { get; set; }
    }
}
