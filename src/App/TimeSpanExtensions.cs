/*
 * Turns a TimeSpan into readable text in two styles, each built by appending formatted pieces to
 * an empty string through TextJoiner. ToVerboseText picks one branch from the largest part that
 * passes its threshold, then writes that part and every smaller one. ToCompactText tests hours,
 * minutes and seconds separately and writes only the parts that pass. Both return an empty string
 * when no part passes.
 */
namespace App {
    using System;

    internal static class TimeSpanExtensions {
        public static string ToVerboseText(this TimeSpan span) {
            string text = "";
            // The branches are exclusive: once hours pass, minutes and seconds are written
            // whatever their own thresholds say. Since span is a by-value parameter, ref passes
            // this method's copy, so the caller's value is never changed.
            if (HoursPart.Invoke(ref span) > IntValues.Of(836)) {
                int hours = HoursPart.Invoke(ref span);
                text = TextJoiner.Invoke(text, TextFormatter.Invoke(StringResources.ReadString(5234), NumberText.Invoke(ref hours)));
                int minutes = MinutesPart.Invoke(ref span);
                // After the leading part, each smaller part goes through NumberWithUnit with the
                // same unit resource, while the leading part uses plain NumberText.
                text = TextJoiner.Invoke(text, TextFormatter.Invoke(StringResources.ReadString(5234), NumberWithUnit.Invoke(ref minutes, StringResources.ReadString(5243))));
                int seconds = SecondsPart.Invoke(ref span);
                // Seconds, as the last piece, use a different format resource from the earlier
                // pieces.
                text = TextJoiner.Invoke(text, TextFormatter.Invoke(StringResources.ReadString(5248), NumberWithUnit.Invoke(ref seconds, StringResources.ReadString(5243))));
            } else if (MinutesPart.Invoke(ref span) > IntValues.Of(840)) {
                int minutes = MinutesPart.Invoke(ref span);
                text = TextJoiner.Invoke(text, TextFormatter.Invoke(StringResources.ReadString(5234), NumberText.Invoke(ref minutes)));
                int seconds = SecondsPart.Invoke(ref span);
                text = TextJoiner.Invoke(text, TextFormatter.Invoke(StringResources.ReadString(5248), NumberWithUnit.Invoke(ref seconds, StringResources.ReadString(5243))));
            } else if (SecondsPart.Invoke(ref span) > IntValues.Of(844)) {
                int seconds = SecondsPart.Invoke(ref span);
                text = TextJoiner.Invoke(text, TextFormatter.Invoke(StringResources.ReadString(5248), NumberText.Invoke(ref seconds)));
            }
            // Stays empty when no threshold is exceeded.
            return text;
        }

        public static string ToCompactText(this TimeSpan span) {
            string answer = "";
            if (HoursPart.Invoke(ref span) > IntValues.Of(848)) {
                int hours = HoursPart.Invoke(ref span);
                answer = TextJoiner.Invoke(answer, TextFormatter.Invoke(StringResources.ReadString(5255), NumberText.Invoke(ref hours)));
            }
            // Each test stands alone, so hours and seconds can appear without minutes when minutes
            // fail their own threshold.
            if (MinutesPart.Invoke(ref span) > IntValues.Of(852)) {
                int minutes = MinutesPart.Invoke(ref span);
                answer = TextJoiner.Invoke(answer, TextFormatter.Invoke(StringResources.ReadString(5264), NumberText.Invoke(ref minutes)));
            }
            if (SecondsPart.Invoke(ref span) > IntValues.Of(856)) {
                int seconds = SecondsPart.Invoke(ref span);
                answer = TextJoiner.Invoke(answer, TextFormatter.Invoke(StringResources.ReadString(5273), NumberText.Invoke(ref seconds)));
            }
            return answer;
        }
    }
}
