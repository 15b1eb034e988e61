namespace EmpyreanFrontier
{
    /// <summary>
    /// Font numbers for the int fontType fields of InterfaceObject and the trigger display
    /// results. InterfaceObject draws 1 with textSpriteFont (Fonts\SpriteFont1), 2 to 4 with
    /// textSpriteFont2 to 4 and any other number with textSpriteFont5. Message, menu and panel
    /// text uses 2, like the literal 2 written in the sibling files.
    /// </summary>
    public static class FontType
    {
        public const int Font12 = 2;
        public const int Game = 2;
        public const int basicFont = 2;
        public const int bigapple = 2;
    }
}
