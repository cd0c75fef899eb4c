/// <summary>Helpers of the texts that the code keeps hidden: each hands its text on as written.</summary>
public static class Module1
{
    public static string SERT(string s, int key) => s;

    public static string SE_RT(this string s) => s;

    public static string SurroundThen(this string s) => s;
}
