using System;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;

/// <summary>The host menu's part: opens the tool for an account on the site given as the argument.</summary>
public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        if (args.Length > 0)
            BaseConfig<UiText>.Current.LorvaLioIdxMain = args[0];
        Application.Run(new CategoryLookup { FrmMenu = new Menu(), Account = new Account { Name = "demo" } });
    }
}

public class Menu
{
    public void setResult(Account account, string text) => Console.WriteLine($"{account.Name}: {text}");
}
