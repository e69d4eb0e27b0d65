/*
 * Immutable pair of a login result's content and message text, both set once by the constructor
 * and exposed through read-only properties.
 */
namespace renrara.evoloAlliance.exos
{
    public class loginResult
    {
        private string _content;
        private string _text;

        public string content
        {
            get
            {
                return _content;
            }
        }
        public string text
        {
            get
            {
                return _text;
            }
        }
        public loginResult(string resultContent, string messageText)
        {
            _content = resultContent;
            _text = messageText;
        }
    }

}
