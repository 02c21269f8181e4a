/*
 * Converts between DateTime and the save's year-month-day record, dropping the time of day.
 * Reading adds Day minus one to the first of the month, so a day past the month's end rolls over.
 * Day 31 in a 30-day month gives the 1st of the next month, and day 0 gives the last day of the
 * month before.
 */
using System;
using SaveDataPacket;

/// <summary>
/// 存档时间与DateTime的转换
/// </summary>
public static class SaveTimeExtend
{
    public static SaveTime toSaveTime(this DateTime time)
    {
        return new SaveTime { Year = time.Year, Month = time.Month, Day = time.Day };
    }

    public static DateTime ToDateTime(this SaveTime time)
    {
        return new DateTime(time.Year, time.Month, 1).AddDays(time.Day - 1);
    }
}
