/*
 * Reads a "name:begin keyword:end keyword" line; extra ':' fields are ignored, and with fewer than
 * three fields all three properties stay null.
 */
namespace Core.Event
{
    public class EventDistressType
    {
        private string name;
        private string keywordBegin;
        private string keywordEnd;

        public string Name { get { return name; } }
        public string KeywordBegin { get { return keywordBegin; } }
        public string KeywordEnd { get { return keywordEnd; } }

        public EventDistressType(string line)
        {
            string[] substring = line.Split(':');
            if (substring.Length >= 3)
            {
                name = substring[0];
                keywordBegin = substring[1];
                keywordEnd = substring[2];
            }
        }
    }
}
