/*
 * Formats numbers for display: money as one decimal plus a short-scale suffix, and seconds as
 * zero-padded colon-separated fields.
 */
using System.Globalization;
using UnityEngine;

public static class ConvertHelper
{
    private static string[] ShortScaleReference =
    {
        "k", //10³
        "M", //10^6 Million
        "B", //10^9 Billion
        "T", //10^12 Trillion
        "q",
        "Q",
        "s",
        "S",
        " o",
        "N",
        "d",
        "U",
        "D",
        "t",
    };

    public static string GetStringMoney(double value)
    {
        int ShortScalingIndex = -1;
        // Divides by 1000 per suffix until the value drops below 1000 or the suffixes run out;
        // e.g. 1234567 becomes 1234.567, then 1.234567 at index 1, giving "1.2M". The en-US
        // culture keeps a dot as the decimal separator on every device.
        while (value >= 1000.0 && ShortScalingIndex < ShortScaleReference.Length - 1)
        {
            value /= 1000.0;
            ShortScalingIndex++;
        }
        if(ShortScalingIndex == -1) return value.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + "$";
        return value.ToString("0.0", CultureInfo.CreateSpecificCulture("en-US")) + ShortScaleReference[ShortScalingIndex];
    }
    
    public static string GetStringTime(int value)
    {
        // Picks the layout by size: mm:ss under an hour, hh:mm:ss under a day, otherwise
        // dd:hh:mm:ss; e.g. 3725 gives "01:02:05".
        if (value < 3600)
        {
            int min = value / 60;
            int sec = (value - (60*min)) % 60;
            return min.ToString("00") + ":" + sec.ToString("00");
        }
        if (value < 86400){
            int h = value / 60 / 60;
            int min = (value - (60 * 60 * h)) / 60;
            int sec = (value - (60 * 60 * h) - (60 * min)) % 60;
            return h.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
        }
        else
        {
            int d = value / 60 / 60 / 24;
            int h = (value - (60 * 60 * 24 * d)) / 60 / 60;
            int min = (value - (60 * 60 * 24 * d) - (60 * 60 * h)) / 60;
            int sec = (value - (60 * 60 * 24 * d) - (60 * 60 * h) - (60 * min)) % 60;
            return d.ToString("00") + ":" + h.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
        }
    }
}
