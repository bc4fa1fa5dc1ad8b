/// <summary>
/// Prints one line in white on dark blue, saving the console's previous colors first and restoring
/// them afterwards.
/// </summary>
public class Test {
    public static void Main() {
        System.ConsoleColor previousBackground = System.Console.BackgroundColor;
        System.ConsoleColor previousForeground = System.Console.ForegroundColor;
        System.Console.ForegroundColor = System.ConsoleColor.White;
        System.Console.BackgroundColor = System.ConsoleColor.DarkBlue;
        System.Console.WriteLine("Coucou");
        // Restoring after the write keeps later console output from inheriting these colors.
        System.Console.BackgroundColor = previousBackground;
        System.Console.ForegroundColor = previousForeground;
    }
}
