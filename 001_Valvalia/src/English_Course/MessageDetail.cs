/*
 * Holds a user name paired with message text, as a plain settable data object.
 */
namespace English_Course
{
    public class MessageDetail
    {       
        public string UserName
        {
            get; set;
        }
        public string Message
        {
            get; set;
        }
    }
}
