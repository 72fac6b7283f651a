namespace App {
    using System;

    /// <summary>
    /// TimeSpan is a struct passed by value, so the ref calls below work on this method's copy and
    /// never change the caller's value.
    /// </summary>
    internal static class TimeSpanExtensions {
        public static string ToVerboseText(this TimeSpan b) {
            string c = "";
            // Only the first branch whose test passes runs, so the largest qualifying part decides
            // which smaller parts follow it.
            if (HoursPart.Invoke(ref b) > IntValues.Of(836)) {
                int d = HoursPart.Invoke(ref b);
                c = TextJoiner.Invoke(c, TextFormatter.Invoke(StringResources.ReadString(5234), NumberText.Invoke(ref d)));
                int e = MinutesPart.Invoke(ref b);
                c = TextJoiner.Invoke(c, TextFormatter.Invoke(StringResources.ReadString(5234), NumberWithUnit.Invoke(ref e, StringResources.ReadString(5243))));
                int f = SecondsPart.Invoke(ref b);
                c = TextJoiner.Invoke(c, TextFormatter.Invoke(StringResources.ReadString(5248), NumberWithUnit.Invoke(ref f, StringResources.ReadString(5243))));
            } else if (MinutesPart.Invoke(ref b) > IntValues.Of(840)) {
                int g = MinutesPart.Invoke(ref b);
                c = TextJoiner.Invoke(c, TextFormatter.Invoke(StringResources.ReadString(5234), NumberText.Invoke(ref g)));
                int h = SecondsPart.Invoke(ref b);
                c = TextJoiner.Invoke(c, TextFormatter.Invoke(StringResources.ReadString(5248), NumberWithUnit.Invoke(ref h, StringResources.ReadString(5243))));
            } else if (SecondsPart.Invoke(ref b) > IntValues.Of(844)) {
                int i = SecondsPart.Invoke(ref b);
                c = TextJoiner.Invoke(c, TextFormatter.Invoke(StringResources.ReadString(5248), NumberText.Invoke(ref i)));
            }
            // If no branch's test passes, the result is an empty string.
            return c;
        }

        public static string ToCompactText(this TimeSpan t) {
            // Unlike ToVerboseText, each part is tested on its own, so any mix of parts can
            // appear, each labelled separately.
            string answer = "";
            if (HoursPart.Invoke(ref t) > IntValues.Of(848)) {
                int d = HoursPart.Invoke(ref t);
                answer = TextJoiner.Invoke(answer, TextFormatter.Invoke(StringResources.ReadString(5255), NumberText.Invoke(ref d)));
            }
            if (MinutesPart.Invoke(ref t) > IntValues.Of(852)) {
                int e = MinutesPart.Invoke(ref t);
                answer = TextJoiner.Invoke(answer, TextFormatter.Invoke(StringResources.ReadString(5264), NumberText.Invoke(ref e)));
            }
            if (SecondsPart.Invoke(ref t) > IntValues.Of(856)) {
                int f = SecondsPart.Invoke(ref t);
                answer = TextJoiner.Invoke(answer, TextFormatter.Invoke(StringResources.ReadString(5273), NumberText.Invoke(ref f)));
            }
            // If no part passes its test, the result is an empty string.
            return answer;
        }
    }
}
