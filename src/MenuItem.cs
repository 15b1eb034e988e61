namespace EmpyreanFrontier
{
    /// <summary>
    /// Names for the inPriority numbers that SoundController.PlaySoundEffect compares.
    /// </summary>
    public static class MenuItem
    {
        /// <summary>
        /// Voice sounds with the notifications priority (12, the narrator's) follow the voice
        /// notifications volume; other voices follow the unit voices volume.
        /// </summary>
        public enum options_priorityMenuItems
        {
            notifications = 12
        }
    }
}
