/*
 * Plain data holder for a commercial item: identifier, text, link, image link and notification
 * flag.
 */
namespace English_Course
{
    public class Commercial
    {
        public string ID { get; set; }
        public string Text { get; set; }
        public string Link { get; set; }
        public string imgLink { get; set; }
        public string isNotification { get; set; }
    }
}
