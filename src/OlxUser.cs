/*
 * Holds a listing user's account data under one property, named data in lowercase.
 */
using Newtonsoft.Json;

namespace Obsalin
{
    public class OlxUser
    {
        public OlxUserData data { get; set; }
    }
}
