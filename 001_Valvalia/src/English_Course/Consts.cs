namespace English_Course
{
    /// <summary>
    /// Replacing every match of this pattern with an empty string turns "pk07" into "07".
    /// </summary>
    public static class Consts
    {
        // everything but the digits, so that a pack code keeps only its number
        public const string RemoveNum = @"\D";
    }
}
