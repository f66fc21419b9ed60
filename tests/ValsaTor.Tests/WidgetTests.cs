/*
 * Builds widgets in code on a camera-space panel and drives them through simulated touches, frame
 * steps and direct calls, then checks their state and what Lua received. Ready prepares each test:
 * it starts the game, waits for OnMainStart, writes the atlas, cell, texture and sound bundles
 * with a fresh manifest, reloads it, and adds the Widgets panel drawn by UIManager.UiCamera.
 * Cleanup, in every finally block, clears touches, unloads those bundles and deletes the files.
 * Touch sets Input.touches and steps one frame so the EventSystem turns it into pointer events,
 * Tap is a Began and Ended pair, and ScreenOf converts widget-local points into the screen points
 * those touches need.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ValsaTor.Tests
{
    /// <summary>
    /// The UI widgets in a started game: a camera-space canvas under UIRoot, widgets built on it in
    /// code, touches fed to Input and turned into pointer events by the scene's EventSystem.
    /// </summary>
    public class WidgetTests
    {
        [Fact]
        public void ButtonTapSendsItsKeysWithParamsToLuaAndPlaysItsSound()
        {
            Transform panel = Ready();
            try
            {
                // Button builds the sprite and label, waits past the startup click delay and sets
                // the click sound.
                UIButton button = Button(panel, "bt_ok");
                button.SetEventPressClickKey("ClickOk");
                button.SetExtenParam("p0");
                button.SetExtenParam(1, "p1");
                button.MsgClickable.EnvetPressDownKey = "DownOk";
                button.MsgClickable.EnvetPressUpKey = "UpOk";
                // Lua receives press down, press up and then click, each followed by both extra
                // params joined with tabs.
                Tap(ScreenOf(button));
                Assert.Equal(new[] { "DownOk\tp0\tp1", "UpOk\tp0\tp1", "ClickOk\tp0\tp1" }, Lua());
                // The click sound is an object named after the sound bundle under the audio
                // manager's root, and it is playing after the tap.
                AudioSource sound = IManager<AudioManager>.Instance.Root.transform.Find("wav_wgtclick").GetComponent<AudioSource>();
                Assert.True(sound.isPlaying);
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void ButtonTimingDoubleClickAndDisabledSilence()
        {
            Transform panel = Ready();
            try
            {
                // Placed 300 up so its taps cannot land on the second button at the centre.
                UIButton single = Button(panel, "bt_single", new Vector2(0, 300));
                single.SetEventPressClickKey("Single");
                Tap(ScreenOf(single));
                Tap(ScreenOf(single));                          // within PressEnbleInterval: dropped
                // An empty param list still leaves the tab after the key.
                Assert.Equal(new[] { "Single\t" }, Lua());

                UIButton button = Button(panel, "bt_double");
                button.SetEventPressClickKey("Once");
                button.MsgClickable.EnableDoubleClick = true;
                button.MsgClickable.EnvetDoubleClickKey = "Twice";
                // With double click on, the first tap sends the click key, the second sends the
                // double-click key instead, and the third starts over as a single click.
                Tap(ScreenOf(button));
                Tap(ScreenOf(button));
                Tap(ScreenOf(button));                          // after a double click: a new single click
                Assert.Equal(new[] { "Single\t", "Once\t", "Twice\t", "Once\t" }, Lua());

                // Thirty frames pass so the next tap lies outside the press interval and its
                // silence comes from the disabled state alone; disabling also swaps in the grey
                // material.
                button.SetEnable(false);
                TestGame.Frames(30);
                Tap(ScreenOf(button));
                Assert.Equal(4, Lua().Count);
                Assert.Same(ShaderTools.GetUIGreyMaterial(true), button.GetComponent<UISprite>().material);
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void ToggleGroupSwitchesToTheTappedToggleAndReports()
        {
            Transform panel = Ready();
            try
            {
                // The group is a tiny widget at the centre, clear of the two toggles at x ±150.
                UIToggleGroup group = Widget<UIToggleGroup>(panel, Vector2.zero, new Vector2(10, 10));
                UIToggle a = Toggle(panel, group, new Vector2(-150, 0));
                UIToggle b = Toggle(panel, group, new Vector2(150, 0));
                b.MsgClickable.EnvetPressClickKey = "Tab";
                b.SetExtenParam("b");
                // a starts on; tapping b switches the group to b and turns a off.
                a.isOn = true;
                Tap(ScreenOf(b));
                Assert.True(b.isOn);
                Assert.False(a.isOn);
                Tap(ScreenOf(b));                               // the group keeps one toggle on
                Assert.True(b.isOn);
                // Both taps report, including the one that left b on.
                Assert.Equal(new[] { "Tab\tb", "Tab\tb" }, Lua());
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void LabelDrawsAtlasSpritesAndSendsTheTappedLink()
        {
            Transform panel = Ready();
            try
            {
                // 20 px glyphs are 10 wide: "ab", a 30 px sprite, "cd", then the link "link" at x 70..110.
                UILabel label = Widget<UILabel>(panel, Vector2.zero, new Vector2(400, 40), "label", false);
                // The label was created inactive, so these settings are in place before Unity runs
                // its Awake and OnEnable on the activation below.
                label.UseLabelSprite = true;
                label.UseURL = true;
                label.fontSize = 20;
                label.EventClickTrigger = "LabelTap";
                label.EventClickTriggerParam = "x";
                label.gameObject.SetActive(true);
                // {wgt@face} draws the atlas sprite inline, and <u=OnLink v=42> makes link a tap
                // target that sends OnLink with 42.
                label.text = "ab{wgt@face}cd<u=OnLink v=42>link</u>";
                TestGame.Frames(3);
                // The sprites are drawn by a LabelSprite child; one sprite is one quad of two
                // triangles, 6 vertices, textured from the atlas.
                CanvasRenderer sprites = label.transform.Find("LabelSprite").GetComponent<CanvasRenderer>();
                Assert.Equal(6, sprites.vertexCount);
                Assert.Same(IManager<UIManager>.Instance.GetSprite("wgt@face").texture, sprites.mainTexture);

                // The label's rect starts at local x -200, so -110 is 90 from its left, inside the
                // link span 70..110; local x 150 hits no link and falls back to the label's own
                // LabelTap with param x.
                Tap(ScreenOf(label, new Vector2(-200 + 90, 10)));
                Tap(ScreenOf(label, new Vector2(150, 10)));
                Assert.Equal(new[] { "OnLink\t42", "LabelTap\tx" }, Lua());
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void LabelTypewriterEndsWithItsCallbackAndPreferredSizeSkipsLinkMarkup()
        {
            Transform panel = Ready();
            try
            {
                UILabel label = Widget<UILabel>(panel, Vector2.zero, new Vector2(300, 10));
                label.fontSize = 20;
                label.UseURL = true;
                label.text = "go <u=e v=1>there</u>";
                // Preferred size ignores the link tags: go there is 8 glyphs of 10 px, so 80 wide
                // and one 20 px line high.
                label.AdjustPreferredSize();
                Assert.Equal(new Vector2(80, 20), label.rectTransform.sizeDelta);
                label.text = "a\nb";
                // For two-line text, the height for 2 lines matches the label's own preferred
                // height.
                Assert.Equal(label.preferredHeight, label.GetPreferredHeightWithLineCount(2), 3);

                label.text = "hello";
                bool done = false;
                // At 0.1 s per character the first letter shows at once, three after 0.2 s and all
                // five after 0.4 s; the callback runs only on the following step.
                label.PlayTypewriterWithCallback(0.1f, p => done = true);
                Assert.Equal("h", label.text);
                TestGame.Frames(2, 0.1f);
                Assert.Equal("hel", label.text);
                TestGame.Frames(2, 0.1f);
                Assert.Equal("hello", label.text);
                Assert.False(done);
                TestGame.Frames(1, 0.1f);
                Assert.True(done);
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void DrawingBoardPaintsAlongThePointerPathAndClearWipesIt()
        {
            Transform panel = Ready();
            try
            {
                // The asserts read local y 0 as pixel row 50 and local x as column x + 100, so a
                // stroke from -50 to 99 covers columns 50 to 199.
                UIDrawingBoard board = Widget<UIDrawingBoard>(panel, Vector2.zero, new Vector2(200, 100));
                board.PenSize = 4;
                board.PenColor = Color.red;
                board.EventPenPressDown = "PenDown";
                // One frame passes before the texture is read, so the board has created its paper.
                TestGame.Frames(1);
                Texture2D paper = (Texture2D)board.texture;
                Touch(ScreenOf(board, new Vector2(-50, 0)), TouchPhase.Began);
                Touch(ScreenOf(board, new Vector2(50, 0)), TouchPhase.Moved);
                Touch(ScreenOf(board, new Vector2(90, 0)), TouchPhase.Moved);
                Touch(ScreenOf(board, new Vector2(99, 0)), TouchPhase.Moved);   // the pen reaches the right edge
                Touch(ScreenOf(board, new Vector2(99, 0)), TouchPhase.Ended);
                // Every 8th pixel along the stroke row is red; a row 10 pixels up is beyond a
                // size-4 pen and stays black.
                for (int x = 52; x <= 196; x += 8) Assert.Equal(Color.red, paper.GetPixel(x, 50));
                Assert.Equal(Color.black, paper.GetPixel(100, 60));
                Assert.Equal(Color.black, paper.GetPixel(0, 50));                // nothing wraps to the left edge
                // The press sends PenDown with an empty extra param and a nil value.
                Assert.Equal(new[] { "PenDown\t\tnil" }, Lua());

                // Clear turns every pixel back to black.
                board.Clear();
                Assert.DoesNotContain(paper.GetPixels(), c => c != Color.black);
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void JoystickReportsDirectionWithinItsDragDistanceAndRecentres()
        {
            Transform panel = Ready();
            try
            {
                UIJoystick stick = Widget<UIJoystick>(panel, Vector2.zero, new Vector2(300, 300));
                stick.background = Widget<UISprite>(stick.transform, Vector2.zero, new Vector2(100, 100));
                stick.thumb = Widget<UISprite>(stick.background.transform, Vector2.zero, new Vector2(40, 40));
                // Background and thumb take no raycasts, so every touch lands on the 300 by 300
                // stick itself.
                stick.background.raycastTarget = stick.thumb.raycastTarget = false;
                stick.DragDistance = 50;
                List<Vector2> reported = new List<Vector2>();
                stick.SetJoystickChangeCallback(reported.Add);
                // The touch starts at (60, 60) from centre; a move of (30, 40) has length 50,
                // exactly DragDistance, so the thumb follows fully and the reported direction is
                // (0.6, 0.8).
                Vector2 at = ScreenOf(stick, new Vector2(60, 60));
                Touch(at, TouchPhase.Began);
                Touch(at + new Vector2(30, 40), TouchPhase.Moved);
                Assert.Equal(new Vector3(30, 40, 0), stick.thumb.transform.localPosition);
                // A 300 px move down is clamped to DragDistance, 50, and reports direction (0,
                // -1).
                Touch(at + new Vector2(0, -300), TouchPhase.Moved);
                Assert.Equal(new Vector3(0, -50, 0), stick.thumb.transform.localPosition);
                Touch(at + new Vector2(0, -300), TouchPhase.Ended);
                Assert.Equal(new Vector2(0.6f, 0.8f), reported[1]);
                Assert.Equal(new Vector2(0, -1), reported[reported.Count - 1]);
                // On release the thumb and the background return to the stick's centre.
                Assert.Equal(Vector2.zero, stick.thumb.GetAnchoredPosition());
                Assert.Equal(Vector2.zero, stick.background.GetAnchoredPosition());
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void DraggedPieceFollowsThePointerAndItsDropOnAGroupReachesLua()
        {
            Transform panel = Ready();
            try
            {
                // The group sends EventDragTrigger on a drop; the piece and the slot are both
                // members, each carrying a Param.
                UIDragGroup group = Widget<UIDragGroup>(panel, Vector2.zero, new Vector2(10, 10));
                group.EventDragTrigger = "Dropped";
                UIDrag piece = Widget<UIDrag>(panel, new Vector2(-200, 0), new Vector2(100, 100), "piece");
                UIDrag slot = Widget<UIDrag>(panel, new Vector2(200, 0), new Vector2(100, 100), "slot");
                piece.SetSprite("wgt@face");
                piece.Param = "apple";
                piece.EventPressUp = "Released";
                slot.Param = "basket";
                group.Add(piece);
                group.Add(slot);
                // While dragged, the piece is reparented to its group and follows the pointer
                // point for point.
                Touch(ScreenOf(piece), TouchPhase.Began);
                Touch(ScreenOf(slot, new Vector2(-100, 0)), TouchPhase.Moved);
                Assert.Same(group.transform, piece.transform.parent);
                Assert.Equal(ScreenOf(slot, new Vector2(-100, 0)), ScreenOf(piece));
                // Dropped over the slot, the piece returns to the panel at its start position, and
                // Lua gets the drop with both params before the piece's own release event.
                Touch(ScreenOf(slot), TouchPhase.Ended);
                Assert.Same(panel, piece.transform.parent);
                Assert.Equal(new Vector3(-200, 0, 0), piece.transform.localPosition);
                List<string> sent = Lua();
                Assert.StartsWith("Dropped\tapple\tbasket\t", sent[0]);
                Assert.StartsWith("Released\tapple\t", sent[1]);

                // A piece in no group is dragged where it is.
                UIDrag loose = Widget<UIDrag>(panel, new Vector2(0, 300), new Vector2(100, 100), "loose");
                loose.SetSprite("wgt@face");
                Vector2 to = ScreenOf(loose, new Vector2(50, 0));
                Touch(ScreenOf(loose), TouchPhase.Began);
                Touch(to, TouchPhase.Moved);
                Assert.Equal(to, ScreenOf(loose));
                Touch(to, TouchPhase.Ended);
                Assert.Same(panel, loose.transform.parent);
                // No NullReferenceException was logged while dragging outside a group.
                Assert.DoesNotContain(TestGame.Log, l => l.StartsWith("NullReferenceException"));
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void ClockCountsDownShowingProgressAndCallsBackAtTheEnd()
        {
            Transform panel = Ready();
            try
            {
                // The clock drives three parts: target shows the time, Slider the progress and
                // Percentage the percent text.
                UIClock clock = Widget<UIClock>(panel, Vector2.zero, new Vector2(10, 10));
                clock.target = Widget<UILabel>(clock.transform, Vector2.zero, new Vector2(100, 20));
                clock.Slider = Widget<UISlider>(clock.transform, Vector2.zero, new Vector2(100, 20));
                clock.Percentage = Widget<UILabel>(clock.transform, Vector2.zero, new Vector2(100, 20));
                // percentFormat is private and set by reflection; {0:0}% prints a whole number
                // followed by a percent sign.
                typeof(UIClock).GetField("percentFormat", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(clock, "{0:0}%");
                int over = 0;
                // At 1.25 s the clock still reads 00:03 at 0%, at 3.75 s it reads 00:01, and by
                // 6.25 s it reads 00:00 at full progress with exactly one callback.
                clock.SetClock(3, 0, -1, 0, p => over++);
                TestGame.Frames(5, 0.25f);
                Assert.Equal("00:03", clock.target.text);
                Assert.Equal("0%", clock.Percentage.text);
                TestGame.Frames(10, 0.25f);
                Assert.Equal("00:01", clock.target.text);
                Assert.Equal(0, over);
                TestGame.Frames(10, 0.25f);
                Assert.Equal("00:00", clock.target.text);
                Assert.Equal(1f, clock.Slider.value);
                Assert.Equal("100%", clock.Percentage.text);
                Assert.Equal(1, over);

                // Counting down from 0 to 2 shows the time left and ends when none is left.
                clock.SetClock(0, 0, -1, 2, p => over++);
                // After 2.25 s the callback count is unchanged; by 3.5 s the clock shows zero and
                // the callback has run a second time.
                TestGame.Frames(9, 0.25f);
                Assert.Equal(1, over);                          // a second is left
                TestGame.Frames(5, 0.25f);
                Assert.Equal("00:00", clock.target.text);
                Assert.Equal(2, over);
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void SliderSmoothsToAValueReportingEachStepAndFlowsPastItsEnd()
        {
            Transform panel = Ready();
            try
            {
                UISlider slider = Widget<UISlider>(panel, Vector2.zero, new Vector2(200, 20));
                slider.EventValueChange = "Hp";
                slider.EventExtraParam = "hero";
                bool done = false;
                // The value moves linearly from 0 toward 0.8 over 0.5 s: after 0.3 s it is 0.8 ×
                // 0.3 / 0.5 = 0.48, while smoothValue already holds the target.
                slider.SmoothToValue(0.8f, 0.5f, false, p => done = true);
                TestGame.Frames(3, 0.1f);
                Assert.Equal(0.48f, slider.value, 4);
                Assert.Equal(0.8f, slider.smoothValue, 4);
                TestGame.Frames(3, 0.1f);
                Assert.Equal(0.8f, slider.value, 4);
                Assert.True(done);
                // Each step reports Hp with the extra param hero at the end; five such lines
                // arrive in all.
                Assert.Equal(5, Lua().FindAll(l => l.StartsWith("Hp\t")).Count);
                Assert.EndsWith("\thero", Lua()[0]);

                // Flowing to 2.3 wraps the shown value to its fractional part, 0.3, while rawValue
                // keeps 2.3.
                slider.SmoothFlowValue(2.3f, 0.5f, false);
                TestGame.Frames(6, 0.1f);
                Assert.Equal(0.3f, slider.value, 4);
                Assert.Equal(2.3f, slider.rawValue, 4);
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void SpritesTexturesAndGyroShowTheirImagesAndMove()
        {
            Transform panel = Ready();
            try
            {
                UISprite icon = Widget<UISprite>(panel, Vector2.zero, new Vector2(50, 50));
                // SetValue looks the name up in the wgt atlas.
                icon.SetValue("wgt@face");
                Assert.Equal("wgt@face", icon.sprite.name);
                // Fill goes from 0 to 1 over 0.5 s: at 0.25 s it is about half, and after 0.625 s
                // it stops at exactly 1.
                icon.SmoothFillAmount(0, 1, 0.5f);
                TestGame.Frames(2, 0.125f);
                Assert.InRange(icon.fillAmount, 0.5f, 0.55f);
                TestGame.Frames(3, 0.125f);
                Assert.Equal(1f, icon.fillAmount);

                // Created inactive so Interval and the first sprite are set before the component
                // starts.
                UIAnimatedSprite anim = Widget<UIAnimatedSprite>(panel, Vector2.zero, new Vector2(50, 50), "anim", false);
                anim.Interval = 0.1f;
                anim.SetSprite("wgt@run1");
                anim.gameObject.SetActive(true);
                TestGame.Frames(1);
                bool played = false;
                // With 0.1 s per frame the run sequence advances one sprite per step and holds on
                // run3 at its end, by which time the callback has run.
                anim.PlayWithCallback(p => played = true);
                List<string> shown = new List<string>();
                for (int i = 0; i < 4; i++) { TestGame.Frames(1, 0.1f); shown.Add(anim.sprite.name); }
                Assert.Equal(new[] { "wgt@run1", "wgt@run2", "wgt@run3", "wgt@run3" }, shown);
                Assert.True(played);
                // During the 0.5 s delay the sprite is hidden by zero alpha; playing again in that
                // time still ends visible 0.7 s later.
                anim.Delay = 0.5f;
                anim.Play();
                TestGame.Frames(1, 0.1f);
                Assert.Equal(0f, anim.color.a);
                anim.Play();                                    // again while the delay hides it
                TestGame.Frames(7, 0.1f);
                Assert.Equal(1f, anim.color.a);

                UITexture picture = Widget<UITexture>(panel, Vector2.zero, new Vector2(50, 50));
                // The native size comes from the 8 by 4 texture bundle.
                picture.autoNativeSize = true;
                picture.SetTexture("tex_wgt");
                Assert.Equal("tex_wgt", picture.texture.name);
                Assert.Equal(new Vector2(8, 4), picture.rectTransform.sizeDelta);
                picture.UseUVVelocity = true;
                // The UV offset grows by velocity times time: 1 s at (0.2, 0.4) gives (0.2, 0.4).
                picture.UVVelocity = new Vector2(0.2f, 0.4f);
                TestGame.Frames(4, 0.25f);
                Assert.Equal(0.2f, picture.uvRect.x, 4);
                Assert.Equal(0.4f, picture.uvRect.y, 4);
                picture.Clear();
                Assert.Null(picture.texture);

                UIGyro gyro = Widget<UIGyro>(panel, Vector2.zero, new Vector2(50, 50));
                // At rest the gyro shows the middle 0.6 of the texture, leaving 0.2 on each side;
                // the tilt below moves x from 0.2 to 0.3 and y to 0.2.
                gyro.texture = Widget<UITexture>(panel, Vector2.zero, new Vector2(50, 50));
                TestGame.Frames(1);
                Assert.Equal(0.2f, gyro.texture.uvRect.x, 4);
                Assert.Equal(0.6f, gyro.texture.uvRect.width, 4);
                Input.gyro.attitude = new Quaternion(0.075f, 0, 0, 1);   // tilted by half the border
                TestGame.Frames(1);
                Assert.Equal(0.3f, gyro.texture.uvRect.x, 4);
                Assert.Equal(0.2f, gyro.texture.uvRect.y, 4);
            }
            finally { Input.gyro.attitude = Quaternion.identity; Cleanup(); }
        }

        [Fact]
        public void DropdownReportsTheChosenOptionAndInputFieldLimitsTextOutsideTags()
        {
            Transform panel = Ready();
            try
            {
                // UIDropdown is added to a sprite widget; after the first tap its options appear
                // under the Dropdown List child.
                UIDropdown drop = Widget<UISprite>(panel, new Vector2(0, 300), new Vector2(300, 60)).gameObject.AddComponent<UIDropdown>();
                drop.AddOption("A");
                drop.AddOption("B");
                drop.AddOption("C");
                drop.Refresh();
                drop.EventValueChange = "Pick";
                Tap(ScreenOf(drop));
                // That list's child at index 2 is option C, value 2, and the choice sends one Pick
                // message.
                Tap(ScreenOf(drop.transform.Find("Dropdown List").GetChild(2)));
                Assert.Equal(2, drop.value);
                Assert.Equal("C", drop.SelectOptionText);
                Assert.Single(Lua());
                Assert.StartsWith("Pick\t", Lua()[0]);

                UIInputField field = Widget<UIInputField>(panel, new Vector2(0, -300), new Vector2(300, 60));
                // maxCharCount counts 5 characters outside tags.
                field.maxCharCount = 5;
                TestGame.Frames(1);
                // With no event key set yet, this change sends nothing, so the Pick line is still
                // the only one.
                field.text = "x";
                Assert.Single(Lua());
                field.EventValueChange = "Typed";
                // ab and cde make 5 countable characters, the quad tag stays whole and the rest is
                // cut; two more lines reach Lua, the second being Typed.
                field.text = "ab<quad=x/>cdefg";
                Assert.Equal("ab<quad=x/>cde", field.text);
                Assert.Equal(3, Lua().Count);
                Assert.StartsWith("Typed\t", Lua()[2]);
                List<string> held = new List<string>();
                field.onValueChanged.AddListener(held.Add);
                // When the limit falls before the tag, the whole tag is dropped, and no value
                // passed to listeners ends inside it.
                field.text = "abcdefg<quad=x/>";
                Assert.Equal("abcde", field.text);
                Assert.DoesNotContain("abcdefg<quad=x", held);  // never cut inside the tag
            }
            finally { Cleanup(); }
        }

        [Fact]
        public void ScrollLineTextItemAndAlignedWidgetsDoTheirPlainJobs()
        {
            Transform panel = Ready();
            try
            {
                // Vertical scrolling only, with 900 px of content in a 300 px high view.
                UIScrollView scroll = Widget<UISprite>(panel, Vector2.zero, new Vector2(300, 300)).gameObject.AddComponent<UIScrollView>();
                scroll.content = Widget<RectTransform>(scroll.transform, Vector2.zero, new Vector2(300, 900));
                scroll.horizontal = false;
                Touch(ScreenOf(scroll), TouchPhase.Began);
                Touch(ScreenOf(scroll, new Vector2(0, 50)), TouchPhase.Moved);
                Touch(ScreenOf(scroll, new Vector2(0, 150)), TouchPhase.Moved);
                // The content moves 100, the distance between the two moves; the first 50 px move
                // is not applied to the content.
                Assert.Equal(100, scroll.content.anchoredPosition.y, 3);
                Touch(ScreenOf(scroll, new Vector2(0, 150)), TouchPhase.Ended);

                UILineRender line = Widget<LineRenderer>(panel, Vector2.zero, Vector2.zero).gameObject.AddComponent<UILineRender>();
                TestGame.Frames(1);
                // After three adds, setting index 1 and removing index 0 leave up and right;
                // GetPositions reports 2 filled entries of the 4-slot array.
                line.AddPoint(Vector3.zero);
                line.AddPoint(Vector3.one);
                line.AddPoint(Vector3.right);
                line.SetPoint(1, Vector3.up);
                line.RemovePoint(0);
                Vector3[] points = new Vector3[4];
                Assert.Equal(2, line.lineRender.GetPositions(points));
                Assert.Equal(new[] { Vector3.up, Vector3.right }, new[] { points[0], points[1] });
                // UV tiling goes to the material's main texture scale.
                line.SetLineUVTiling(new Vector2(2, 1));
                Assert.Equal(new Vector2(2, 1), line.lineRender.material.mainTextureScale);

                UITextMesh caption = Widget<TextMesh>(panel, Vector2.zero, Vector2.zero).gameObject.AddComponent<UITextMesh>();
                TestGame.Frames(1);                             // Start finds the TextMesh beside it
                caption.SetValue(42);
                Assert.Equal("42", caption.textMesh.text);

                UIItem item = Widget<UIItem>(panel, Vector2.zero, new Vector2(100, 100));
                UISprite face = Widget<UISprite>(item.transform, Vector2.zero, new Vector2(50, 50));
                UILabel name = Widget<UILabel>(item.transform, Vector2.zero, new Vector2(50, 50));
                // SetGrey gives the sprite the grey material and the label its text variant, and
                // false puts back a different material.
                item.SetGrey(true);
                Assert.Same(ShaderTools.GetUIGreyMaterial(true), face.material);
                Assert.Same(ShaderTools.GetUIGreyMaterialText(true), name.material);
                item.SetGrey(false);
                Assert.NotSame(ShaderTools.GetUIGreyMaterial(true), face.material);
                // Alpha lands on the sprite's CanvasRenderer but on the label's color.
                item.SetAlpha(0.5f);
                Assert.Equal(0.5f, face.canvasRenderer.GetAlpha());
                Assert.Equal(0.5f, name.color.a);
                // The colour fades to red over 0.5 s, and after 0.75 s it has arrived.
                item.SetColor(Color.red, 0.5f, false);
                TestGame.Frames(3, 0.25f);
                Assert.Equal(Color.red, face.canvasRenderer.GetColor());

                UIObject follower = Widget<UIObject>(panel, new Vector2(50, 0), new Vector2(10, 10));
                // The aligned follower starts 50 right of the item and, once the item moves to y
                // 200, keeps that offset at (50, 200).
                follower.gameObject.AddComponent<UIContentAligned>().target = item.rectTransform;
                TestGame.Frames(1);
                item.SetAnchoredPosition(new Vector2(0, 200));
                TestGame.Frames(1);
                Near(new Vector2(50, 200), follower.GetAnchoredPosition());
            }
            finally { Cleanup(); }
        }

        // ---- helpers ----

        static readonly string[] BundleFiles =
        {
            "base/ui/ui_atlas_wgt", "gameobject ui_atlas_wgt\n  component ValsaTor.UIAtlas Sprites=wgt@face,wgt@run1,wgt@run2,wgt@run3",
            "base/ui/ui_wgtcell", "gameobject ui_wgtcell\n  component UnityEngine.RectTransform\n  component ValsaTor.UIItem",
            "base/tex/tex_wgt", "texture tex_wgt 8 4",
            "base/wav/wav_wgtclick", "gameobject wav_wgtclick\n  component UnityEngine.AudioSource\n  component ValsaTor.AudioController clip=wav_wgtclick:0.5",
        };

        /// <summary>A started game past OnMainStart, with the widgets' bundles (an atlas, a grid cell, a
        /// texture, a sound) and a panel canvas under UIRoot that the UI camera draws.</summary>
        internal static Transform Ready()
        {
            // The game starts before these bundle files exist, so the manifest is written
            // afterwards and loaded again.
            TestGame.Start();
            TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);
            string manifest = "manifest\n";
            // BundleFiles holds flat pairs of path and text, so the loop steps by 2 and adds each
            // path to the manifest.
            for (int i = 0; i < BundleFiles.Length; i += 2)
            {
                string file = PathSettings.AssetPath + BundleFiles[i];
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, BundleFiles[i + 1]);
                manifest += "  bundle " + BundleFiles[i] + "\n";
            }
            File.WriteAllText(PathSettings.AssetPath + "BundleAssets", manifest);
            IManager<AssetBundleMgr>.Instance.LoadManifest();
            IManager<UIManager>.Instance.AddCanvasPanel("Widgets", 10);
            Transform panel = IManager<UIManager>.Instance.UIRoot.transform.Find("Widgets");
            Canvas canvas = panel.GetComponent<Canvas>();
            // ScreenSpaceCamera on UiCamera makes ScreenOf, which converts through the same
            // camera, match where the widgets are drawn; after the mode change the canvas is
            // switched off and on and given a frame.
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = UIManager.UiCamera;
            canvas.enabled = false;
            canvas.enabled = true;
            TestGame.Frames(1);
            return panel;
        }

        /// <summary>No touch left behind, the bundles unloaded and their files gone.</summary>
        internal static void Cleanup()
        {
            // Input.touches is shared state, and an empty array leaves no touch behind for the
            // next test.
            Input.touches = new Touch[0];
            for (int i = 0; i < BundleFiles.Length; i += 2)
            {
                // Unload(true) also destroys the assets loaded from the bundle, such as the atlas
                // sprites and the sound object's clip.
                AssetBundle bundle = IManager<AssetBundleMgr>.Instance.LoadBundle(BundleFiles[i], ABUnLoadType.DO_NOT_UN_LOAD);
                if (bundle != null) bundle.Unload(true);
                File.Delete(PathSettings.AssetPath + BundleFiles[i]);
            }
            File.Delete(PathSettings.AssetPath + "BundleAssets");
        }

        /// <summary>What Lua's OnHandleEventMsg printed: the key and its arguments, tab-separated.</summary>
        internal static List<string> Lua()
        {
            // Only lines from the handler count; the handler prefix and its tab are cut off,
            // leaving the key and its args.
            return TestGame.Logged("OnHandleEventMsg\t").ConvertAll(l => l.Substring("OnHandleEventMsg\t".Length));
        }

        internal static T Widget<T>(Transform parent, Vector2 pos, Vector2 size, string name = "w", bool active = true) where T : Component
        {
            // The object starts with a RectTransform so it takes part in canvas layout.
            GameObject go = new GameObject(name, typeof(RectTransform));
            // Deactivated before the component is added: Unity defers Awake and OnEnable until
            // activation, so callers can set fields first.
            if (!active) go.SetActive(false);
            RectTransform rt = (RectTransform)go.transform;
            rt.SetParent(parent, false);
            rt.sizeDelta = size;
            rt.anchoredPosition = pos;
            // An existing component, such as the RectTransform when T is RectTransform, is
            // returned instead of adding a second.
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        static UIButton Button(Transform panel, string name, Vector2 pos = default(Vector2))
        {
            UISprite face = Widget<UISprite>(panel, pos, new Vector2(200, 80), name);
            // The label takes no raycasts, so taps reach the sprite that carries the button.
            Widget<UILabel>(face.transform, Vector2.zero, new Vector2(200, 80)).raycastTarget = false;
            TestGame.Frames(25);                                // clicks count from 0.35 s of play on
            UIButton button = face.gameObject.AddComponent<UIButton>();
            button.MsgClickable.TriggerSound = "wav_wgtclick";
            return button;
        }

        static UIToggle Toggle(Transform panel, UIToggleGroup group, Vector2 pos)
        {
            UISprite face = Widget<UISprite>(panel, pos, new Vector2(100, 100), "toggle");
            UIToggle toggle = face.gameObject.AddComponent<UIToggle>();
            toggle.SetGroup(group);
            toggle.MsgClickable.TriggerSound = "wav_wgtclick";
            return toggle;
        }

        internal static void Near(Vector3 expected, Vector3 actual)
        {
            // The tolerance is 0.01, wider than ViewTests' 0.001, for positions derived from
            // canvas layout.
            Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
        }

        /// <summary>The screen point of a point given in the component's own rect.</summary>
        internal static Vector2 ScreenOf(Component c, Vector2 local = default(Vector2))
        {
            // The local point goes to world space through the widget's transform, then to the
            // screen through UiCamera, the camera the Widgets canvas renders with.
            return RectTransformUtility.WorldToScreenPoint(UIManager.UiCamera, c.transform.TransformPoint(local));
        }

        internal static void Touch(Vector2 at, TouchPhase phase)
        {
            // One touch at a time, then one frame so the EventSystem turns it into pointer events.
            Input.touches = new[] { new Touch { position = at, phase = phase } };
            TestGame.Frames(1);
        }

        internal static void Tap(Vector2 at)
        {
            Touch(at, TouchPhase.Began);
            Touch(at, TouchPhase.Ended);
            // Clearing the touches and stepping another frame after the release means the next
            // input starts with no touch held.
            Input.touches = new Touch[0];
            TestGame.Frames(1);
        }
    }
}
