/*
 * Checks the static helpers with fixed inputs: number-to-unit text and back, time texts, index
 * wrapping, angle and vector math, string splits, array edits and transform searches on live
 * GameObjects. Each fact calls the helpers directly and asserts the result. The two facts that
 * read the game log or build scene objects call TestGame.Start first, and the log check reads
 * TestGame.Logged.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace ValsaTor.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void UnitFormattingScalesByThousands()
        {
            // Parsing multiplies by 1000 for K, so 1.5K becomes 1500, and a bare number passes
            // through unchanged.
            Assert.Equal(1500f, GameUtils.UnitToFloat("1.5K"));
            Assert.Equal(42f, GameUtils.UnitToFloat("42"));
            // Formatting truncates rather than rounds: 999.7 gives 999, and 1,290,000 gives 1.2M,
            // not 1.3M.
            Assert.Equal("999", GameUtils.FloatToUnit(999.7f));
            Assert.Equal("1.5K", GameUtils.FloatToUnit(1500f));
            Assert.Equal("1.2M", GameUtils.FloatToUnit(1290000f));
            Assert.Equal("100E", GameUtils.FloatToUnit(1e20f));
            // The 3-suffixed variants keep more decimals: 1234 shows all three as 1.234K,
            // 123,456,789 shows 123.45M, and an exact 2e9 drops its decimals to 2B.
            Assert.Equal("1.234K", GameUtils.FloatToUnit3(1234f));
            Assert.Equal("123.45M", GameUtils.DoubleToUnit3(123456789.0));
            Assert.Equal("2B", GameUtils.DoubleToUnit3(2000000000.0));
        }

        [Fact]
        public void TimeTextsPadAndClampNegatives()
        {
            // 5230 ms is 5 s and 23 hundredths, so the millisecond text is seconds:hundredths;
            // 3725 s is 1 h 2 min 5 s, which HHMM cuts to 01:02 and HHMMSS shows in full.
            Assert.Equal("05:23", GameUtils.ParseMillisecond(5230));
            Assert.Equal("01:02", GameUtils.ParseSecondToHHMM(3725));
            Assert.Equal("02:05", GameUtils.ParseSecondToMMSS(125));
            Assert.Equal("01:02:05", GameUtils.ParseSecondToHHMMSS(3725));
            // Negative seconds clamp to zero. RepeatIndex wraps into 0..length-1 (-1 to 4, 12 to
            // 2) and returns 0 for a length of 0.
            Assert.Equal("00:00", GameUtils.ParseSecondToMMSS(-5));
            Assert.Equal(4, GameUtils.RepeatIndex(-1, 5));
            Assert.Equal(2, GameUtils.RepeatIndex(12, 5));
            Assert.Equal(0, GameUtils.RepeatIndex(3, 0));
            // GetTimeUnixDate measures from the current time, so the extra 60 and 30 seconds keep
            // the expected text the same if the clock ticks between reading now and the call. Days
            // show hours only, and hours show minutes followed by a space.
            long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.Equal("1d 0h", GameUtils.GetTimeUnixDate(now + 86400 + 60));
            Assert.Equal("2h 30m ", GameUtils.GetTimeUnixDate(now + 9000 + 30));
        }

        [Fact]
        public void MathXAnglesBoundsAndPoints()
        {
            // 725 - 720 = 5 and -30 + 360 = 330; EulerGap takes the plain difference 350 - 10, not
            // the short way round.
            Assert.Equal(5f, MathX.NormalizeAngle(725f));
            Assert.Equal(330f, MathX.NormalizeAngle(-30f));
            Assert.Equal(340f, MathX.EulerGap(new Vector3(350, 0, 0), new Vector3(10, 0, 0)));
            // A point on the rect's left edge counts as outside.
            Assert.False(MathX.CheckInRect(new Vector2(0, 5), new Rect(0, 0, 10, 10)));
            Assert.True(MathX.CheckInCube(Vector3.one, Vector3.zero, new Vector3(2, 2, 2)));
            // InterPoint steps 4 units from the second point toward the first, and returns the
            // first point itself when it is nearer than that.
            Assert.Equal(new Vector3(4, 0, 0), MathX.InterPoint(new Vector3(10, 0, 0), Vector3.zero, 4));
            Assert.Equal(new Vector3(1, 0, 0), MathX.InterPoint(new Vector3(1, 0, 0), Vector3.zero, 4));
            // The letters a and b and the CJK character together count as 4.
            Assert.Equal(4, MathX.GetStringByteLenUtf8("ab中"));
            // The yaw points from the first position to the second on the horizontal plane: -x
            // gives -90 and +x gives 90.
            Assert.Equal(new Vector3(0, -90, 0), MathX.HorizontalEular(Vector3.zero, new Vector3(-3, 0, 0)));
            Assert.Equal(new Vector3(0, 90, 0), MathX.HorizontalEular(Vector3.zero, new Vector3(3, 0, 0)));
            Vector3 vel = Vector3.zero;
            Vector3 p = MathX.SmoothDamp3(Vector3.zero, new Vector3(10, 0, 0), ref vel, 0.1f);
            Assert.InRange(p.x, 0.01f, 10f);
        }

        [Fact]
        public void MathToolsRandomIsInclusiveAndSplitsParse()
        {
            HashSet<int> seen = new HashSet<int>();
            // With 200 draws, missing any of the three values is practically impossible, so the
            // set shows that the upper bound is inclusive.
            for (int i = 0; i < 200; i++) seen.Add(MathTools.Random(1, 3));
            Assert.Equal(new HashSet<int> { 1, 2, 3 }, seen);
            Assert.Equal(new[] { 1, 20, 3 }, "1,20,3".ToIntArray(','));
            // Empty entries are not skipped, so the empty piece fails integer parsing.
            Assert.ThrowsAny<System.FormatException>(() => "1,,2".ToIntArray(','));
        }

        [Fact]
        public void HelperArraysSplitsAndSafeCalls()
        {
            string[] items = { "a" };
            Helper.AddItemToArray(ref items, "b");
            // Adding null leaves the array unchanged.
            Helper.AddItemToArray(ref items, null);
            Assert.Equal(new[] { "a", "b" }, items);
            Helper.RemoveItemToArray(ref items, "a");
            Assert.Equal(new[] { "b" }, items);
            // Empty pieces between and after separators are dropped; null input gives null rather
            // than an empty array.
            Assert.Equal(new[] { "a", "b" }, Helper.SplitString("a;;b;"));
            Assert.Null(Helper.SplitString(null));

            // The delegate's exception is caught and its message logged once, which the next line
            // reads back from the game log.
            TestGame.Start();
            Helper.SafeCallDelegateMethod(o => throw new System.Exception("boom " + o), 1);
            Assert.Single(TestGame.Logged("boom 1"));
        }

        [Fact]
        public void CommonToolsFindParentAndComponents()
        {
            TestGame.Start();
            GameObject root = new GameObject("root");
            GameObject deep = new GameObject("deep");
            deep.transform.SetParent(new GameObject("mid").transform);
            deep.transform.parent.SetParent(root.transform);
            deep.SetActive(false);
            // DeepFind reaches the inactive grandchild, and on a miss returns the root it was
            // called on instead of null.
            Assert.Same(deep.transform, root.transform.DeepFind("deep"));
            Assert.Same(root.transform, root.transform.DeepFind("none"));

            GameObject item = new GameObject("item");
            // The item is parented to the descendant named mid and takes the given local position.
            item.transform.SetParentWithOffset(root.transform, "mid", new Vector3(1, 2, 3), new Vector3(0, 90, 0), Vector3.one * 2);
            Assert.Same(deep.transform.parent, item.transform.parent);
            Assert.Equal(new Vector3(1, 2, 3), item.transform.localPosition);

            // The layer is set on every descendant, including the inactive one.
            Helper.BatchSetLayer(root, 5);
            Assert.Equal(5, deep.layer);
            // A second call returns the existing Camera instead of adding another.
            Camera c = item.GetOrAddComponent<Camera>();
            Assert.Same(c, item.GetOrAddComponent<Camera>());
            item.TrySetActive(false);
            Assert.False(item.activeSelf);
        }
    }
}
