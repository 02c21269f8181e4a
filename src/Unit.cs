using System;
using System.Collections.Generic;

public class Unit
{
    public static string vision = "1.0.0";
    public static string channel_id = "local";
    public static Dictionary<string, object> loginData;
    public static DateTime StartTime = new DateTime(2000, 1, 1);
}
