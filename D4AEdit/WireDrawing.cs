/*
 * Turns the controller's configured input channels and its relay, analog and fill-alarm outputs
 * into a letter-size wiring page. setSource reads ten input channels (three items each) and nine
 * output items from a D4AItemSource into parallel string lists. OnDraw calls checkSource, which
 * may clear the Draw flag, then setupWS, which draws a bitmap of a base layout plus
 * per-channel and per-relay graphics and saves it as a bitmap under the roaming application-data
 * folder; for layout 0 it also rebuilds that bitmap with a legend. OnDraw then paints the bitmap
 * matching the parent's Tag. setSource must run before the first draw, since setupWS indexes its
 * lists by position.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using CalbeVik.Properties;

namespace CalbeVik
{
    /// <summary>
    /// Window whose state is the string lists below. Each current list has a last partner that
    /// checkSource compares against, and the public Draw flag decides whether setupWS renders
    /// anything. All list positions follow the channel and relay order fixed by currentInput and
    /// currentOutput, so every index used in setupWS depends on that order.
    /// </summary>
    class WireDrawing : transparentWindow
    {

        /// <summary>
        /// Tank-selection display string per input channel, in channel order: indices 0–5 are
        /// analog channels 1–6 and 6–9 are digital channels 7–10. A value of exactly "DISABLE"
        /// makes setupWS skip the channel entirely: no graphic, no labels and no connector lines.
        /// </summary>
        private List<string> tankSel = new List<String>();
        /// <summary>
        /// Each last list is what checkSource compares its partner against: a copy of the
        /// partner's contents as of the last rendering.
        /// </summary>
        private List<string> lasttankSel = new List<String>();

        /// <summary>
        /// Function display string per channel, indexed like tankSel. setupWS matches it exactly
        /// against its case labels, so a string with different spelling, spacing or letter case
        /// draws no graphic for that channel.
        /// </summary>
        private List<string> inputFunc = new List<String>();
        /// <summary>
        /// Partner of inputFunc for checkSource. Like every last list, it starts empty. The first
        /// checkSource after setSource, which has filled ten function strings, therefore always
        /// finds a difference and sets Draw.
        /// </summary>
        private List<string> lastinputFunc = new List<String>();

        /// <summary>
        /// Wiring-option string per channel, indexed like tankSel, such as "Normally Closed" or
        /// "Normally Open + WTFN". It picks between the NC and NO graphics and decides whether the
        /// extra WTFN graphic is drawn beside the switch graphic.
        /// </summary>
        private List<String> Priority = new List<String>();
        /// <summary>
        /// Partner of Priority. checkSource replaces it with a fresh copy whenever any of the six
        /// pairs differs, not only when Priority itself changed.
        /// </summary>
        private List<string> lastPriority = new List<String>();

        /// <summary>
        /// Function strings of relays 1–6 at indices 0–5. On layout 1 each relay's graphic goes
        /// into slot WSL2[index + 1], and indices 0, 1 and 2 are also tested to decide whether and
        /// how the fill-alarm model drawing is placed in WSL2[0].
        /// </summary>
        private List<string> relayOuts = new List<String>();
        /// <summary>
        /// Partner of relayOuts. A change in one relay string is enough for checkSource to set Draw
        /// and to re-copy all six last lists together.
        /// </summary>
        private List<string> lastrelayOuts = new List<String>();

        /// <summary>
        /// Display strings of the two 4-20 mA output items, taken from positions 6 and 7 of the
        /// output list.
        /// </summary>
        private List<string> out420 = new List<String>();
        /// <summary>
        /// Partner of out420. A change in either 4-20 mA display string alone is enough for
        /// checkSource to set Draw.
        /// </summary>
        private List<string> lastout420 = new List<String>();

        /// <summary>
        /// Holds one entry, the display string of the fill-alarm enumeration item. setupWS reads
        /// fillalrm[0] to choose which fill-alarm model drawing goes into WSL2[0].
        /// </summary>
        private List<string> fillalrm = new List<String>();
        /// <summary>
        /// Partner of fillalrm. It holds the single fill-alarm string copied at the last change
        /// checkSource detected, or nothing before then.
        /// </summary>
        private List<string> lastfillalrm = new List<String>();

        /// <summary>
        /// Raw items from currentInput: 30 entries, three per channel in the order tank selection,
        /// function, priority. setSource splits them by a stride of 3.
        /// </summary>
        private List<D4AItem> inputs = new List<D4AItem>();
        /// <summary>
        /// Raw items from currentOutput: six relay functions, then two 4-20 mA outputs, then the
        /// fill-alarm item, nine in all. setSource reads them by these fixed positions.
        /// </summary>
        private List<D4AItem> outputs = new List<D4AItem>();

        /// <summary>
        /// setupWS renders and saves only while this is true. checkSource clears it while the lists
        /// are unchanged and sets it when they change, and OnDraw sets it for a layout other than
        /// the last; while it is clear, OnDraw paints the bitmap the last rendering saved.
        /// </summary>
        public bool Draw = true;
        /// <summary>
        /// Layout number of OnDraw's last paint, -1 before the first.
        /// </summary>
        private Int16 lastmodel = -1;
        /// <summary>
        /// Source kept by setSource. Layout 1 reads four more items from it directly, so it must be
        /// set before setupWS(1) runs or that read throws NullReferenceException.
        /// </summary>
        public D4AItemSource SourceEnv;

        /// <summary>
        /// This gets the Inputs
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static List<D4AItem> currentInput(D4AItemSource source)
        {
            // Collects the items of all ten input channels in a flat list, three per channel, so
            // channel k's items sit at indices 3(k−1), 3(k−1)+1 and 3(k−1)+2.
            List<D4AItem> current = new List<D4AItem>();
            // Analog channels 1–6 come first under AIN-style keys. For channel 2 the three items
            // land at indices 3, 4 and 5, which setSource later turns into tankSel[1],
            // inputFunc[1] and Priority[1].
            for (Int32 i = 1; i <= 6; i++)
            {
                // Keys are built by joining the channel number into the text. For i = 3 this reads
                // "eVsAIN3ChTankSel", "eVsTANKAin3Func" and "eVsAIN3PrioritySel". The function key
                // uses its own prefix and letter case, so the three keys of one channel do not
                // share a single pattern.
                D4AItem signal = source.GetItem("eVsAIN" + i + "ChTankSel");
                D4AItem AinChannelFunc = source.GetItem("eVsTANKAin" + i + "Func");
                D4AItem priority = source.GetItem("eVsAIN" + i + "PrioritySel");
                // The three items are added whatever GetItem returns, so every channel always
                // occupies exactly three slots and the stride stays intact for setSource.
                current.Add(signal);
                // The add order (tank selection, then function, then priority) is what setSource's
                // offsets 0, 1 and 2 assume. Swapping two of these adds would, for example, put
                // priority strings into inputFunc and function strings into Priority.
                current.Add(AinChannelFunc);
                current.Add(priority);

            }
            // Digital channels carry on the numbering at 7–10 under DIN-style keys and fill
            // indices 18–29. Their list positions 6–9 are the ones setupWS's layout 1 loop walks.
            for (Int32 i = 7; i <= 10; i++)
            {
                // For i = 7 the keys are "eVsDIN7ChTankSel", "eVsTANKDin7Func" and
                // "eVsDIN7PrioritySel", and the three items land at indices 18, 19 and 20, that is
                // 3 × (7 − 1) onward.
                D4AItem signal = source.GetItem("eVsDIN" + i + "ChTankSel");
                D4AItem InChannelFunc = source.GetItem("eVsTANKDin" + i + "Func");
                D4AItem priority = source.GetItem("eVsDIN" + i + "PrioritySel");
                // Same add order as the analog loop, so the stride-3 split in setSource needs no
                // special case for the digital channels.
                current.Add(signal);
                current.Add(InChannelFunc);
                current.Add(priority);
            }
            // Six analog and four digital channels at three items each gives 30 entries.
            // setSource's loops run to inputs.Count, so its split follows whatever count this
            // returns; setupWS, however, reads list indices up to 9 directly.
            return current;
        }

        /// <summary>
        /// This gets the outputs
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static List<D4AItem> currentOutput(D4AItemSource source)
        {
            // Collects the output items in a fixed order that setSource depends on: relay
            // functions first, then the analog outputs, then the fill-alarm item.
            List<D4AItem> current = new List<D4AItem>();
            // Relays 1–6 become indices 0–5 of the returned list.
            for (Int32 i = 1; i <= 6; i++)
            {
                // Relay i reads the key "eVsTANKRout" + i + "Func", for example "eVsTANKRout1Func"
                // for relay 1 at index 0 and "eVsTANKRout6Func" for relay 6 at index 5.
                current.Add(source.GetItem("eVsTANKRout" + i + "Func"));
            }
            // The two 4-20 mA outputs become indices 6 and 7.
            for (Int32 k = 1; k <= 2; k++)
            {
                // k = 1 and k = 2 read "eVsTANK420maOutput1" and "eVsTANK420maOutput2" into
                // indices 6 and 7.
                current.Add(source.GetItem("eVsTANK420maOutput" + k));
            }
            // The fill-alarm enumeration is the ninth and last item, index 8.
            current.Add(source.GetItem("eVsFillAlrmEnum"));
            // The list always holds nine entries. setSource reads positions 0–8 by fixed number
            // rather than by Count, so this order and setSource's loop bounds have to change
            // together.
            return current;
        }
        /// <summary>
        /// Keeps the source and converts both item lists into display strings. It has to run before
        /// OnDraw: setupWS reads tankSel, inputFunc, Priority, relayOuts and fillalrm by position,
        /// and empty lists throw ArgumentOutOfRangeException. A second call replaces the strings of
        /// the first.
        /// </summary>
        public void setSource(D4AItemSource source)
        {
            // Stored for setupWS, which reads the four extra items on layout 1 from it.
            SourceEnv = source;
            // Both item lists are rebuilt from the source on every call and kept in fields, while
            // setupWS works only from the strings derived below.
            inputs = currentInput(source);
            outputs = currentOutput(source);
            // All six string lists are emptied before they are refilled. Without this, a second
            // call would append ten more strings to each input list. setupWS reads indices 0–9
            // only, so it would keep drawing the first call's values.
            tankSel.Clear();
            inputFunc.Clear();
            Priority.Clear();
            relayOuts.Clear();
            out420.Clear();
            fillalrm.Clear();
            // Stride-3 walk from offset 0 picks every tank-selection item: j = 0, 3, …, 27 gives
            // ten strings, one per channel, in channel order.
            for (Int32 j = 0; j < inputs.Count; j = j + 3)
            {
                // GetValueDisplayString yields the text that setupWS later compares against its
                // case labels, so the graphic chosen depends on the display text rather than on
                // any numeric value of the item.
                String str = inputs[j].GetValueDisplayString();
                tankSel.Add(str);
            }
            // Offset 1 with the same stride picks the function items at 1, 4, …, 28.
            for (Int32 i = 1; i < inputs.Count; i = i + 3)
            {
                // Example: i = 4 reads channel 2's function item into inputFunc[1].
                String str = inputs[i].GetValueDisplayString();
                inputFunc.Add(str);

            }
            // Offset 2 picks the priority items at 2, 5, …, 29, so Priority[i] always belongs to
            // the same channel as tankSel[i].
            for (Int32 i = 2; i < inputs.Count; i = i + 3)
            {
                String str = inputs[i].GetValueDisplayString();
                Priority.Add(str);
            }

            // Relay strings come from output positions 0–5; these are the texts layout 1 compares
            // against its relay case labels.
            for (Int32 u = 0; u < 6; u++)
            {
                // u = 0 gives relay 1, which layout 1 draws in WSL2[1]; u = 5 gives relay 6 in
                // WSL2[6].
                String str = outputs[u].GetValueDisplayString();
                relayOuts.Add(str);
            }
            // Positions 6 and 7 give the two analog output strings.
            for (Int32 p = 6; p < 8; p++)
            {
                String str = outputs[p].GetValueDisplayString();
                out420.Add(str);
            }
            // A loop of a single pass, o = 8 only, so each call adds exactly one fill-alarm
            // string.
            for (Int32 o = 8; o < 9; o++)
            {
                // The Clear above runs first and this loop adds one string, so fillalrm[0] always
                // belongs to the current source's fill-alarm item.
                String str = outputs[o].GetValueDisplayString();
                fillalrm.Add(str);
            }
        }
        /// <summary>
        /// Decides whether setupWS may render. The lists are compared by contents: while every
        /// pair holds the same strings Draw is cleared; otherwise the last lists take copies of
        /// the current ones and Draw is set.
        /// </summary>
        public void checkSource()
        {
            // SequenceEqual compares element by element with default string equality. Lists of
            // different length, or the same strings in another order, therefore count as changed.
            // For example, on the first check after setSource, tankSel holds ten strings and
            // lasttankSel none, so the else branch runs and Draw becomes true.
            if (tankSel.SequenceEqual(lasttankSel) && inputFunc.SequenceEqual(lastinputFunc) && Priority.SequenceEqual(lastPriority) && relayOuts.SequenceEqual(lastrelayOuts)
                && out420.SequenceEqual(lastout420) && fillalrm.SequenceEqual(lastfillalrm))
            {
                // With Draw false, setupWS skips all rendering and saving, and OnDraw paints the
                // bitmap already on disk.
                Draw = false;
            }
            else
            {
                // Copies, so that a later setSource does not change the last lists too.
                lasttankSel = new List<string>(tankSel);
                lastinputFunc = new List<string>(inputFunc);
                lastPriority = new List<string>(Priority);
                lastrelayOuts = new List<string>(relayOuts);
                lastout420 = new List<string>(out420);
                lastfillalrm = new List<string>(fillalrm);
                // Draw is set only here and in OnDraw, and setupWS never changes it. After a
                // render, Draw stays true until the next checkSource finds the lists unchanged.
                Draw = true;
            }

        }

        /// <summary>
        /// Renders layout 0 (analog input channels on the first base layout) or layout 1 (digital
        /// inputs, relays, fill-alarm model, optional D3 graphic, communication wiring and legend
        /// on the second base layout) into a bitmap and saves it. Layout 0 is then
        /// rebuilt at 5/6 scale with a legend into a second bitmap. Any other number matches no
        /// case and saves a blank white page under the layout 1 file name.
        /// </summary>
        public void setupWS(Int16 whichWireSchem)
        {

            // With Draw false nothing is drawn or written; OnDraw still loads the bitmap saved by
            // an earlier run.
            if (Draw == true)
            {

                #region Variables for drawing proper sizes

                int width = 2550; // 8.5 inches x 300 dots per inch
                int height = 3300; // 11 inches x 300 dots per inch
                // Only its size is used, to create pageBitmap. The layout 0 rebuild creates its
                // second page from the same width and height.
                Rectangle imageSize = new Rectangle(0, 0, width, height);

                // WSL1 slots for analog channels 1–6 (indices 0–5). All are the same size and step
                // down the page by about 375–387 pixels (−27, 360, 735, 1116, 1497, 1881), so
                // every graphic, label and wire for channel i is derived from WSL1[i].
                Rectangle imageSize1 = new Rectangle(870, -27, 1830, 1236);
                // For channel 2, the 7 ft sensor case puts its tank label at (90, 900) and its
                // model label at (750, 900): 360 + 540 and 870 − 120.
                Rectangle imageSize1a = new Rectangle(870, 360, 1830, 1236);
                Rectangle imageSize1b = new Rectangle(870, 735, 1830, 1236);
                Rectangle imageSize1c = new Rectangle(870, 1116, 1830, 1236);
                Rectangle imageSize1d = new Rectangle(870, 1497, 1830, 1236);
                // Channel 6's slot ends at y 1881 + 1236 = 3117, inside the 3300-pixel page
                // height.
                Rectangle imageSize1e = new Rectangle(870, 1881, 1830, 1236);

                // WSL1 slots 6–9 for digital channels 7–10. Their origins and sizes differ from
                // one another, and the layout 1 input cases apply their own offsets to each.
                Rectangle imageSize2 = new Rectangle(0, 300, 1830, 1236);
                // Channel 8's slot is wider and taller than channel 7's (2430 × 1740 against 1830
                // × 1236), so the same offsets applied to it give larger graphics.
                Rectangle imageSize3 = new Rectangle(21, 1170, 2430, 1740);
                Rectangle imageSize5 = new Rectangle(-330, 1263, 2520, 1860);
                // Channel 10's slot starts left of the page edge at x −300. Any part of a graphic
                // drawn outside the bitmap simply does not appear on the page.
                Rectangle imageSize7 = new Rectangle(-300, 1323, 2550, 1860);

                // WSL2[0] is the slot of the fill-alarm model drawing; the six below become
                // WSL2[1]–WSL2[6], one per relay, reached as WSL2[i + 1] for relay index i. Relays
                // 1–4 step down by 80 pixels (−810 to −570); relays 5 and 6 sit at −300 and −70
                // with a slightly smaller size.
                Rectangle imageSize11 = new Rectangle(-477, -75, 3300, 1665);
                // Relay 1's slot (−770, −810, 8000, 3200) is far larger than the page and starts
                // above and left of it. Each relay case offsets X and Y and shrinks Width and
                // Height from here to place its graphic.
                Rectangle imageSize12 = new Rectangle(-770, -810, 8000, 3200);
                Rectangle imageSize13 = new Rectangle(-770, -730, 8000, 3200);
                Rectangle imageSize14 = new Rectangle(-770, -650, 8000, 3200);
                Rectangle imageSize15 = new Rectangle(-770, -570, 8000, 3200);
                // Relays 5 and 6 start 20 further right than relays 1–4 (−750 against −770) and
                // are 100 narrower and 100 shorter.
                Rectangle imageSize16 = new Rectangle(-750, -300, 7900, 3100);
                Rectangle imageSize17 = new Rectangle(-750, -70, 7900, 3100);

                // The lists keep insertion order, and that order is the index every case uses;
                // inserting or reordering a rectangle shifts the slot of every channel or relay
                // after it.
                List<Rectangle> WSL1 = new List<Rectangle>();
                List<Rectangle> WSL2 = new List<Rectangle>();
                // The order of these Add calls maps tankSel index i to slot i. WSL1 ends with ten
                // entries, one per input channel.
                WSL1.Add(imageSize1);
                WSL1.Add(imageSize1a);
                WSL1.Add(imageSize1b);
                WSL1.Add(imageSize1c);
                WSL1.Add(imageSize1d);
                WSL1.Add(imageSize1e);
                WSL1.Add(imageSize2);
                WSL1.Add(imageSize3);
                WSL1.Add(imageSize5);
                WSL1.Add(imageSize7);

                // Added first, so it becomes WSL2[0] and leaves relay index i at WSL2[i + 1].
                WSL2.Add(imageSize11);
                WSL2.Add(imageSize12);
                WSL2.Add(imageSize13);
                WSL2.Add(imageSize14);
                WSL2.Add(imageSize15);
                WSL2.Add(imageSize16);
                // WSL2 ends with seven entries. The relay loop reads WSL2[i + 1] for i up to
                // relayOuts.Count − 1, which setSource makes 5, so the highest slot used is
                // WSL2[6].
                WSL2.Add(imageSize17);

                #endregion

                #region Create Bitmap and Graphics

                // Receives the whole page. A bitmap of the frame size is drawn on directly, since
                // libgdiplus (Mono) records nothing into a Metafile and cannot save one.
                Bitmap pageBitmap = new Bitmap(imageSize.Width, imageSize.Height);

                Graphics graphic;
                // Graphics.FromImage draws each call into pageBitmap; the graphics is disposed at the end
                // of the using block below, which is why pageBitmap.Save only comes after that block.
                graphic = Graphics.FromImage(pageBitmap); // Paint images

                #endregion

                // Both layouts, including layout 1's legend, are drawn inside this block. blackPen
                // is disposed at its end, just before graphic.
                using (graphic)
                {
                    #region Get images from project resources
                    // Each resource is a byte array wrapped in a MemoryStream and parsed as a
                    // metafile. All of them are loaded on every render, whichever layout is
                    // chosen.
                    Metafile r01fs_is = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FS_IS_Wiring_Layout));
                    // Base drawing for layout 1.
                    Metafile r01fs = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FS_Non_IS_Wiring_Layout));

                    // dOut and sOut1–sOut15 are the input-side graphics; which one a channel gets
                    // depends on its function string and, for switches, its Priority string.
                    Metafile dOut = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HDA2_Wiring));
                    // sOut1 and sOut2 are the NC and NO graphics of the fill-alarm switch. sOut3
                    // and sOut4 are the NC and NO graphics of the leak switch. This holds on both
                    // layouts.
                    Metafile sOut1 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HLS_NC_Wiring));
                    Metafile sOut2 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HLS_NO_Wiring));
                    Metafile sOut3 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.RBS_NC_Wiring));
                    Metafile sOut4 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.RBS_NO_Wiring));
                    Metafile sOut5 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Splice_Kit_Wiring));
                    Metafile sOut6 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HLT_Wiring));
                    // sOut7 is drawn only for the 18 ft level sensor on layout 0. sOut6 serves
                    // both head level sensors, and sOut9 both generic 4-20 mA sensors.
                    Metafile sOut7 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.ULT_Wiring));
                    Metafile sOut8 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Wire_Float_Wiring));
                    Metafile sOut9 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Level_By_Others_Wiring));
                    // sOut10 is the graphic drawn beside the switch whenever Priority is one of
                    // the two "+ WTFN" strings, on either layout.
                    Metafile sOut10 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.WFTN_Wiring));
                    // sOut11–sOut14 are used only by "Idle Tank Theft Alarm Enable" on layout 1.
                    // Channels 7–9 use sOut12 (NC) and sOut11 (NO); channel 10 uses sOut14 (NC)
                    // and sOut13 (NO).
                    Metafile sOut11 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DIN_CH9_Idle_Tank_1_NO));
                    Metafile sOut12 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DIN_CH9_Idle_Tank_1_NC));
                    Metafile sOut13 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DIN_CH10_Idle_Tank_2_NO));
                    Metafile sOut14 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DIN_CH10_Idle_Tank_2_NC));
                    // sOut15 is the only graphic of "Common Alarm Remote Silence", drawn for
                    // either NC or NO.
                    Metafile sOut15 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DIN_CH8_Common_AS));

                    // img1–img12 are the fill-alarm model drawings chosen from fillalrm[0];
                    // img13–img105 are relay graphics, each function having a variant drawn for
                    // relay indices 0–3 and one for 4–5; img106–img107 are drawn only when
                    // D3Upgrade is set; img108 and img109 go at fixed positions near the bottom of
                    // layout 1.
                    Metafile img1 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FDA_No_Display_1_Tank));
                    Metafile img2 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FDA_No_Display_2_Tanks));
                    Metafile img3 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FDA_With_Display_1_Tank));
                    Metafile img4 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FDA_With_Display_2_Tanks));
                    // img5–img8 serve the FA-AV models: img5 and img6 for the D3 pair, img7 and
                    // img8 for the RD3 pair. Again, the second image of each pair is the one
                    // chosen by relay 3.
                    Metafile img5 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FAAV1_No_Display));
                    Metafile img6 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FAAV2_No_Display));
                    Metafile img7 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FAAV1_With_Display));
                    Metafile img8 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FAAV2_With_Display));
                    // img9 and img10 serve the Model 2 -2/-3 strings and "Model 3-3-y". img11 and
                    // img12 serve "Model 2-xS-4-y-z" and "Model 3-4-y".
                    Metafile img9 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Model_2_No_Display));
                    Metafile img10 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Model_3_No_Display));
                    Metafile img11 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Model_2_With_Display));
                    Metafile img12 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Model_3_With_Display));
                    // From img13 on, each relay function comes as a group of three consecutive
                    // images. The relay loop draws the first of a group for relay indices 0–3 and
                    // the second for indices 4–5.
                    Metafile img13 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_COM_R0_1_4));
                    Metafile img14 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_COM_R0_5_6_NC));
                    Metafile img15 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_COM_R0_5_6_NO));
                    Metafile img16 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_1_R0_1_4));
                    Metafile img17 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_1_R0_5_6_NC));
                    Metafile img18 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_1_R0_5_6_NO));
                    Metafile img19 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_2_R0_1_4));
                    Metafile img20 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_2_R0_5_6_NC));
                    Metafile img21 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_2_R0_5_6_NO));
                    Metafile img22 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_OTHER_R0_1_4));
                    Metafile img23 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_OTHER_R0_5_6_NC));
                    Metafile img24 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LEAK_OTHER_R0_5_6_NO));
                    Metafile img25 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_1_R0_1_4));
                    Metafile img26 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_1_R0_5_6_NC));
                    Metafile img27 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_1_R0_5_6_NO));
                    Metafile img28 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_2_R0_1_4));
                    Metafile img29 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_2_R0_5_6_NC));
                    Metafile img30 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_2_R0_5_6_NO));
                    Metafile img31 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_C_R0_1_4));
                    Metafile img32 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_C_R0_5_6_NC));
                    Metafile img33 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILALM_C_R0_5_6_NO));
                    Metafile img34 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.THEFT_1_R0_1_4));
                    Metafile img35 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.THEFT_1_R0_5_6_NC));
                    Metafile img36 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.THEFT_1_R0_5_6_NO));
                    Metafile img37 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.THEFT_2_R0_1_4));
                    Metafile img38 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.THEFT_2_R0_5_6_NC));
                    Metafile img39 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.THEFT_2_R0_5_6_NO));
                    Metafile img40 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_1_AL_R0_1_4));
                    Metafile img41 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_1_AL_R0_5_6_NC));
                    Metafile img42 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_1_AL_R0_5_6_NO));
                    Metafile img43 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_2_AL_R0_1_4));
                    Metafile img44 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_2_AL_R0_5_6_NC));
                    Metafile img45 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_2_AL_R0_5_6_NO));
                    Metafile img46 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_1_AL_R0_1_4));
                    Metafile img47 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_1_AL_R0_5_6_NC));
                    Metafile img48 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_1_AL_R0_5_6_NO));
                    Metafile img49 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_2_AL_R0_1_4));
                    Metafile img50 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_2_AL_R0_5_6_NC));
                    Metafile img51 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_2_AL_R0_5_6_NO));
                    Metafile img52 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_1_AL_R0_1_4));
                    Metafile img53 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_1_AL_R0_5_6_NC));
                    Metafile img54 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_1_AL_R0_5_6_NO));
                    Metafile img55 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_2_AL_R0_1_4));
                    Metafile img56 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_2_AL_R0_5_6_NC));
                    Metafile img57 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_2_AL_R0_5_6_NO));
                    Metafile img58 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_C_AL_R0_1_4));
                    Metafile img59 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_C_AL_R0_5_6_NC));
                    Metafile img60 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_C_AL_R0_5_6_NO));
                    Metafile img61 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_1_AL_R0_1_4));
                    Metafile img62 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_1_AL_R0_5_6_NC));
                    Metafile img63 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_1_AL_R0_5_6_NO));
                    Metafile img64 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_2_AL_R0_1_4));
                    Metafile img65 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_2_AL_R0_5_6_NC));
                    Metafile img66 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_2_AL_R0_5_6_NO));
                    Metafile img67 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_C_AL_R0_1_4));
                    Metafile img68 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_C_AL_R0_5_6_NC));
                    Metafile img69 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_C_AL_R0_5_6_NO));
                    Metafile img70 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_1_ST_R0_1_4));
                    Metafile img71 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_1_ST_R0_5_6_NC));
                    Metafile img72 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_1_ST_R0_5_6_NO));
                    Metafile img73 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_2_ST_R0_1_4));
                    Metafile img74 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_2_ST_R0_5_6_NC));
                    Metafile img75 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HIHI_2_ST_R0_5_6_NO));
                    Metafile img76 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_1_ST_R0_1_4));
                    Metafile img77 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_1_ST_R0_5_6_NC));
                    Metafile img78 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_1_ST_R0_5_6_NO));
                    Metafile img79 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_2_ST_R0_1_4));
                    Metafile img80 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_2_ST_R0_5_6_NC));
                    Metafile img81 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.HI_2_ST_R0_5_6_NO));
                    Metafile img82 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_1_ST_R0_1_4));
                    Metafile img83 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_1_ST_R0_5_6_NC));
                    Metafile img84 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_1_ST_R0_5_6_NO));
                    Metafile img85 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_2_ST_R0_1_4));
                    Metafile img86 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_2_ST_R0_5_6_NC));
                    Metafile img87 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LO_2_ST_R0_5_6_NO));
                    Metafile img88 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_1_ST_R0_1_4));
                    Metafile img89 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_1_ST_R0_5_6_NC));
                    Metafile img90 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_1_ST_R0_5_6_NO));
                    Metafile img91 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_2_ST_R0_1_4));
                    Metafile img92 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_2_ST_R0_5_6_NC));
                    Metafile img93 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.LOLO_2_ST_R0_5_6_NO));
                    Metafile img94 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILL_1_R0_1_4));
                    Metafile img95 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILL_1_R0_5_6_NC));
                    Metafile img96 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILL_1_R0_5_6_NO));
                    Metafile img97 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILL_2_R0_1_4));
                    Metafile img98 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILL_2_R0_5_6_NC));
                    Metafile img99 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.FILL_2_R0_5_6_NO));
                    Metafile img100 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DRAIN_1_R0_1_4));
                    Metafile img101 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DRAIN_1_R0_5_6_NC));
                    Metafile img102 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DRAIN_1_R0_5_6_NO));
                    Metafile img103 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DRAIN_2_R0_1_4));
                    Metafile img104 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DRAIN_2_R0_5_6_NC));
                    Metafile img105 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.DRAIN_2_R0_5_6_NO));
                    // img106 is the D3 graphic drawn when NumberOfTanks is 1, and img107 the one
                    // drawn for any other tank count.
                    Metafile img106 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.D3_To_PLC_1_Tank));
                    Metafile img107 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.D3_To_PLC_2_Tanks));
                    // img108 is drawn on every layout 1 page; img109 only when one of four print
                    // items is non-zero.
                    Metafile img108 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Modbus_Wiring));
                    Metafile img109 = new Metafile(new MemoryStream(global::CalbeVik.Properties.Resources.Printer_Wiring));

                    #endregion

                    graphic.Clear(Color.White); // Clears graphic with out this and new drawing will ride over old drawing.
                    // Default one-pixel black pen shared by every connector and legend line on the
                    // page.
                    Pen blackPen = new Pen(Color.Black); // Use to sketch the system

                    // Only 0 and 1 have cases; any other value leaves the cleared white page,
                    // which is still saved below.
                    switch (whichWireSchem)
                    {

                        // Layout 0 draws the base drawing, then one sensor graphic, two labels and
                        // an L-shaped connector per enabled analog channel. No relay, fill-alarm
                        // or legend content is drawn here; the legend is added later by the
                        // rebuild after saving.
                        case 0:

                            //This is where we draw the images based on the graphic defined above.
                            graphic.DrawImage(r01fs_is, -3600, -1200, 8700, 6000);
                            // Every graphic in this method is drawn twice, the second copy one
                            // pixel up and left, so each stroke lands twice side by side and comes
                            // out heavier.
                            graphic.DrawImage(r01fs_is, -3601, -1201, 8700, 6000);

                            // Layout 0 shows only the analog channels 1–6, list indices 0–5.
                            for (Int32 i = 0; i < 6; i++)
                            {

                                // A tank selection of exactly "DISABLE" skips the channel; string
                                // comparison here is ordinal and case-sensitive.
                                if (tankSel[i] != "DISABLE")
                                {

                                    // The function string picks the sensor graphic and its
                                    // geometry; a function not listed below draws nothing for this
                                    // channel.
                                    //Select the drawing for the input function.
                                    switch (inputFunc[i])
                                    {
                                        // Full-size slot: the graphic fills WSL1[i] unchanged. For
                                        // channel 1, WSL1[0] = (870, −27, 1830, 1236), so the tank
                                        // label goes to (90, 513) and the model label, one point
                                        // smaller, to (750, 513).
                                        case "Level Sensor 7 ft TG-EL-WF-7-C":
                                            {
                                                // The full-size cases copy the slot unchanged, so x2
                                                // to h2 serve only to build s02r1, which equals
                                                // WSL1[i].
                                                int x2 = WSL1[i].X; int y2 = WSL1[i].Y; int w2 = WSL1[i].Width; int h2 = WSL1[i].Height;
                                                Rectangle s02r1 = new Rectangle(x2, y2, w2, h2);
                                                // The shadow copy keeps the width and height and
                                                // moves the origin by (−1, −1). Every rectangle
                                                // whose name ends in f1 or f in this method is built
                                                // the same way from its partner.
                                                Rectangle s02f1 = new Rectangle(s02r1.X - 1, s02r1.Y - 1, s02r1.Width, s02r1.Height);
                                                graphic.DrawImage(sOut8, s02r1);
                                                graphic.DrawImage(sOut8, s02f1);
                                                // Labels use 30.25 points for the tank selection and
                                                // 28.25 for the model text (fontSize − 2 below).
                                                float fontSize2 = 30.25F;
                                                // The tank label's x is fixed at 90 for every
                                                // channel; only its y follows the slot.
                                                Point fSel2 = new Point(90, s02r1.Y + 540);
                                                // The model label starts 120 left of the graphic, at
                                                // x 750 for every analog channel, since all six
                                                // slots share X 870.
                                                Point fType2 = new Point(s02r1.X - 120, s02r1.Y + 540);
                                                // DrawText receives the tankSel string as read in
                                                // setSource, so the label shows exactly the display
                                                // text that also decided the "DISABLE" test.
                                                DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize2, FontStyle.Bold, Brushes.Black, fSel2);
                                                DrawText(graphic, "TG-EL-WF-7-C", "Microsoft Sans Serif", fontSize2 - 2, FontStyle.Bold, Brushes.Black, fType2);
                                                // The connector is an L: a horizontal run from X+430
                                                // to X+675 at Y+773 and a vertical run from there up
                                                // to Y+682, then the same L one pixel right and up.
                                                // For channel 1: (1300, 746)–(1545, 746) and (1300,
                                                // 746)–(1300, 655).
                                                Point sensr1p1 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 773)); Point sensr1p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                // For channel 6 (Y 1881), the horizontal run lies at
                                                // y 2654 and the vertical run reaches up to y 2563.
                                                Point sensr1p3 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 682)); Point sensr1p4 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 772));
                                                Point sensr1p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr1p6 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 681));
                                                graphic.DrawLine(blackPen, sensr1p1, sensr1p2);
                                                graphic.DrawLine(blackPen, sensr1p1, sensr1p3);
                                                graphic.DrawLine(blackPen, sensr1p4, sensr1p5);
                                                graphic.DrawLine(blackPen, sensr1p4, sensr1p6);
                                            }
                                            // Each case ends in break, so one channel draws at
                                            // most one sensor graphic with one pair of labels.
                                            break;

                                        // Same graphic, slot, label positions and wire geometry as
                                        // the 7 ft case; only the model label text differs.
                                        case "Level Sensor 12 ft TG-EL-WF-12-C":
                                            {
                                                // The slot is copied unchanged, as in the 7 ft case.
                                                // For channel 3, WSL1[2] = (870, 735, 1830, 1236)
                                                // puts both labels at y 1275.
                                                int x3 = WSL1[i].X; int y3 = WSL1[i].Y; int w3 = WSL1[i].Width; int h3 = WSL1[i].Height;
                                                Rectangle s03r1 = new Rectangle(x3, y3, w3, h3);
                                                Rectangle s03f1 = new Rectangle(s03r1.X - 1, s03r1.Y - 1, s03r1.Width, s03r1.Height);
                                                graphic.DrawImage(sOut8, s03r1);
                                                graphic.DrawImage(sOut8, s03f1);
                                                float fontSize3 = 30.25F;
                                                Point fSel3 = new Point(90, s03r1.Y + 540);
                                                Point fType3 = new Point(s03r1.X - 120, s03r1.Y + 540);
                                                DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize3, FontStyle.Bold, Brushes.Black, fSel3);
                                                // Only this label text differs from the 7 ft case.
                                                // The case itself is chosen by the full function
                                                // string, so changing the text here does not affect
                                                // which channels reach this case.
                                                DrawText(graphic, "TG-EL-WF-12-C", "Microsoft Sans Serif", fontSize3 - 2, FontStyle.Bold, Brushes.Black, fType3);
                                                Point sensr2p1 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 773)); Point sensr2p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                Point sensr2p3 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 682)); Point sensr2p4 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 772));
                                                Point sensr2p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr2p6 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 681));
                                                graphic.DrawLine(blackPen, sensr2p1, sensr2p2);
                                                graphic.DrawLine(blackPen, sensr2p1, sensr2p3);
                                                graphic.DrawLine(blackPen, sensr2p4, sensr2p5);
                                                graphic.DrawLine(blackPen, sensr2p4, sensr2p6);
                                            }
                                            break;

                                        // Reduced slot shared by most other sensors: X+15, Y+315,
                                        // width −960, height −648. For channel 1 that is (885,
                                        // 288, 870, 588), labels at y 288 + 240 = 528, and the
                                        // connector starts at X+420, ten pixels left of the
                                        // full-size cases.
                                        case "Level Sensor 18 ft TG-EL-ULT-18-C":
                                            {
                                                // For channel 4, WSL1[3] = (870, 1116, 1830, 1236)
                                                // gives the reduced slot (885, 1431, 870, 588).
                                                int x4 = WSL1[i].X + 15; int y4 = WSL1[i].Y + 315; int w4 = WSL1[i].Width - 960; int h4 = WSL1[i].Height - 648;
                                                Rectangle s04r1 = new Rectangle(x4, y4, w4, h4);
                                                Rectangle s04f1 = new Rectangle(s04r1.X - 1, s04r1.Y - 1, s04r1.Width, s04r1.Height);
                                                graphic.DrawImage(sOut7, s04r1);
                                                graphic.DrawImage(sOut7, s04f1);
                                                float fontSize4 = 30.25F;
                                                // The labels sit 240 below the reduced slot's top,
                                                // which is 555 below the channel slot's top. That is
                                                // 15 lower than the 540 used by the full-size cases.
                                                Point fSel4 = new Point(90, s04r1.Y + 240);
                                                // The model label lands at x 765 for every analog
                                                // channel: 885 − 120.
                                                Point fType4 = new Point(s04r1.X - 120, s04r1.Y + 240);
                                                DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize4, FontStyle.Bold, Brushes.Black, fSel4);
                                                DrawText(graphic, "TG-EL-ULT-18-C", "Microsoft Sans Serif", fontSize4 - 2, FontStyle.Bold, Brushes.Black, fType4);
                                                // Only the left end of the L moves. The horizontal
                                                // run is 255 pixels here (X+420 to X+675), against
                                                // 245 in the full-size cases.
                                                Point sensr3p1 = new Point((WSL1[i].X + 420), (WSL1[i].Y + 773)); Point sensr3p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                Point sensr3p3 = new Point((WSL1[i].X + 420), (WSL1[i].Y + 682)); Point sensr3p4 = new Point((WSL1[i].X + 421), (WSL1[i].Y + 772));
                                                Point sensr3p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr3p6 = new Point((WSL1[i].X + 421), (WSL1[i].Y + 681));
                                                graphic.DrawLine(blackPen, sensr3p1, sensr3p2);
                                                graphic.DrawLine(blackPen, sensr3p1, sensr3p3);
                                                graphic.DrawLine(blackPen, sensr3p4, sensr3p5);
                                                graphic.DrawLine(blackPen, sensr3p4, sensr3p6);
                                            }
                                            break;

                                        // Same reduced slot with the generic level graphic. The
                                        // label starts 300 left of the graphic, at x 585 for
                                        // channel 1, to make room for the longer text, and the
                                        // wires start at X+423.
                                        case "Level Sensor Other 4-20 mA":
                                            {
                                                int x5 = WSL1[i].X + 15; int y5 = WSL1[i].Y + 315; int w5 = WSL1[i].Width - 960; int h5 = WSL1[i].Height - 648;
                                                Rectangle s05r1 = new Rectangle(x5, y5, w5, h5);
                                                Rectangle s05f1 = new Rectangle(s05r1.X - 1, s05r1.Y - 1, s05r1.Width, s05r1.Height);
                                                graphic.DrawImage(sOut9, s05r1);
                                                graphic.DrawImage(sOut9, s05f1);
                                                float fontSize5 = 30.25F;
                                                Point fSel5 = new Point(90, s05r1.Y + 240);
                                                Point fType5 = new Point(s05r1.X - 300, s05r1.Y + 240);
                                                DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize5, FontStyle.Bold, Brushes.Black, fSel5);
                                                // The label repeats the full function string, unlike
                                                // the sensor cases above, which show only the model
                                                // code.
                                                DrawText(graphic, "Level Sensor Other 4-20 mA", "Microsoft Sans Serif", fontSize5 - 2, FontStyle.Bold, Brushes.Black, fType5);
                                                // X+423 makes the horizontal run 252 pixels long.
                                                // The vertical run stays 91 pixels, from Y+773 up to
                                                // Y+682.
                                                Point sensr4p1 = new Point((WSL1[i].X + 423), (WSL1[i].Y + 773)); Point sensr4p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                Point sensr4p3 = new Point((WSL1[i].X + 423), (WSL1[i].Y + 682)); Point sensr4p4 = new Point((WSL1[i].X + 424), (WSL1[i].Y + 772));
                                                Point sensr4p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr4p6 = new Point((WSL1[i].X + 424), (WSL1[i].Y + 681));
                                                graphic.DrawLine(blackPen, sensr4p1, sensr4p2);
                                                graphic.DrawLine(blackPen, sensr4p1, sensr4p3);
                                                graphic.DrawLine(blackPen, sensr4p4, sensr4p5);
                                                graphic.DrawLine(blackPen, sensr4p4, sensr4p6);
                                            }
                                            break;

                                        // Head level 7 ft uses X+18, giving (888, 288) for channel
                                        // 1, and places both labels higher and further left than
                                        // the other reduced-slot cases: tank label at (30, 368)
                                        // and model label at (838, 368).
                                        case "Head Level Sensor 7 ft TG-EL-HLT-7-C":
                                            {
                                                // The 3-pixel shift right over the other
                                                // reduced-slot cases moves only the graphic; the
                                                // connector below still starts at X+430.
                                                int x6 = WSL1[i].X + 18; int y6 = WSL1[i].Y + 315; int w6 = WSL1[i].Width - 960; int h6 = WSL1[i].Height - 648;
                                                Rectangle s06r1 = new Rectangle(x6, y6, w6, h6);
                                                Rectangle s06f1 = new Rectangle(s06r1.X - 1, s06r1.Y - 1, s06r1.Width, s06r1.Height);
                                                graphic.DrawImage(sOut6, s06r1);
                                                graphic.DrawImage(sOut6, s06f1);
                                                float fontSize6 = 30.25F;
                                                // Y+80 on the reduced slot is Y+395 from the channel
                                                // slot. For channel 2 (Y 360), both labels therefore
                                                // sit at y 755.
                                                Point fSel6 = new Point(30, s06r1.Y + 80);
                                                Point fType6 = new Point(s06r1.X - 50, s06r1.Y + 80);
                                                DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize6, FontStyle.Bold, Brushes.Black, fSel6);
                                                DrawText(graphic, "TG-EL-HLT-7-C", "Microsoft Sans Serif", fontSize6 - 2, FontStyle.Bold, Brushes.Black, fType6);
                                                Point sensr5p1 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 773)); Point sensr5p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                Point sensr5p3 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 682)); Point sensr5p4 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 772));
                                                Point sensr5p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr5p6 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 681));
                                                graphic.DrawLine(blackPen, sensr5p1, sensr5p2);
                                                graphic.DrawLine(blackPen, sensr5p1, sensr5p3);
                                                graphic.DrawLine(blackPen, sensr5p4, sensr5p5);
                                                graphic.DrawLine(blackPen, sensr5p4, sensr5p6);
                                            }
                                            break;

                                        // Same graphic and slot as the 7 ft head sensor, but with
                                        // labels at the usual Y+240 and the model label 150 left
                                        // of the graphic.
                                        case "Head Level Sensor 15 ft TG-EL-HLT-15-C":
                                            {
                                                int x7 = WSL1[i].X + 18; int y7 = WSL1[i].Y + 315; int w7 = WSL1[i].Width - 960; int h7 = WSL1[i].Height - 648;
                                                Rectangle s07r1 = new Rectangle(x7, y7, w7, h7);
                                                Rectangle s07f1 = new Rectangle(s07r1.X - 1, s07r1.Y - 1, s07r1.Width, s07r1.Height);
                                                graphic.DrawImage(sOut6, s07r1);
                                                graphic.DrawImage(sOut6, s07f1);
                                                float fontSize7 = 30.25F;
                                                Point fSel7 = new Point(90, s07r1.Y + 240);
                                                // The model label lands at x 738 for every analog
                                                // channel: 888 − 150.
                                                Point fType7 = new Point(s07r1.X - 150, s07r1.Y + 240);
                                                DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize7, FontStyle.Bold, Brushes.Black, fSel7);
                                                DrawText(graphic, "TG-EL-HLT-15-C", "Microsoft Sans Serif", fontSize7 - 2, FontStyle.Bold, Brushes.Black, fType7);
                                                // The connector keeps the full-size geometry from
                                                // X+430, even though the graphic sits in the reduced
                                                // slot.
                                                Point sensr6p1 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 773)); Point sensr6p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                Point sensr6p3 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 682)); Point sensr6p4 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 772));
                                                Point sensr6p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr6p6 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 681));
                                                graphic.DrawLine(blackPen, sensr6p1, sensr6p2);
                                                graphic.DrawLine(blackPen, sensr6p1, sensr6p3);
                                                graphic.DrawLine(blackPen, sensr6p4, sensr6p5);
                                                graphic.DrawLine(blackPen, sensr6p4, sensr6p6);
                                            }
                                            break;

                                        // The generic head sensor reuses the generic level
                                        // graphic; its longer label starts 400 left of the
                                        // graphic, at x 485 for channel 1.
                                        case "Head Level Sensor Other 4-20 mA":
                                            {
                                                int x8 = WSL1[i].X + 15; int y8 = WSL1[i].Y + 315; int w8 = WSL1[i].Width - 960; int h8 = WSL1[i].Height - 648;
                                                Rectangle s08r1 = new Rectangle(x8, y8, w8, h8);
                                                Rectangle s08f1 = new Rectangle(s08r1.X - 1, s08r1.Y - 1, s08r1.Width, s08r1.Height);
                                                graphic.DrawImage(sOut9, s08r1);
                                                graphic.DrawImage(sOut9, s08f1);
                                                float fontSize8 = 30.25F;
                                                Point fSel8 = new Point(90, s08r1.Y + 240);
                                                Point fType8 = new Point(s08r1.X - 400, s08r1.Y + 240);
                                                DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize8, FontStyle.Bold, Brushes.Black, fSel8);
                                                DrawText(graphic, "Head Level Sensor Other 4-20 mA", "Microsoft Sans Serif", fontSize8 - 2, FontStyle.Bold, Brushes.Black, fType8);
                                                // The wires start at X+423, like those of the other
                                                // generic 4-20 mA sensor.
                                                Point sensr7p1 = new Point((WSL1[i].X + 423), (WSL1[i].Y + 773)); Point sensr7p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                Point sensr7p3 = new Point((WSL1[i].X + 423), (WSL1[i].Y + 682)); Point sensr7p4 = new Point((WSL1[i].X + 424), (WSL1[i].Y + 772));
                                                Point sensr7p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr7p6 = new Point((WSL1[i].X + 424), (WSL1[i].Y + 681));
                                                graphic.DrawLine(blackPen, sensr7p1, sensr7p2);
                                                graphic.DrawLine(blackPen, sensr7p1, sensr7p3);
                                                graphic.DrawLine(blackPen, sensr7p4, sensr7p5);
                                                graphic.DrawLine(blackPen, sensr7p4, sensr7p6);
                                            }
                                            break;

                                        // Two arrangements. With a "+ WTFN" priority, the WTFN
                                        // graphic takes the reduced slot and the NC or NO switch
                                        // graphic sits further left beside it. Otherwise only the
                                        // switch graphic is drawn, in its own slot.
                                        case "Fill Alarm High Level Switch":
                                            {
                                                // Exactly these two strings count as WTFN; any other
                                                // priority takes the else branch.
                                                if (Priority[i] == "Normally Closed + WTFN" || Priority[i] == "Normally Open + WTFN")
                                                {

                                                    // The WTFN graphic takes the standard reduced slot
                                                    // at x 885. The switch graphic is then drawn to its
                                                    // left, at x 450 for NC (435 further left) or x 455
                                                    // for NO (430 further left).
                                                    int x9 = WSL1[i].X + 15; int y9 = WSL1[i].Y + 315; int w9 = WSL1[i].Width - 960; int h9 = WSL1[i].Height - 648;
                                                    Rectangle s09r1 = new Rectangle(x9, y9, w9, h9);
                                                    Rectangle s09f1 = new Rectangle(s09r1.X - 1, s09r1.Y - 1, s09r1.Width, s09r1.Height);
                                                    graphic.DrawImage(sOut10, s09r1);
                                                    graphic.DrawImage(sOut10, s09f1);
                                                    // s032r1 is assigned on both branches, so the model
                                                    // label below can always be placed from whichever
                                                    // switch graphic was used.
                                                    Rectangle s032r1;
                                                    // The outer test has already narrowed Priority to
                                                    // the two WTFN strings, so the else branch below can
                                                    // only be "Normally Open + WTFN".
                                                    if (Priority[i] == "Normally Closed + WTFN")
                                                    {
                                                        // NC with WTFN for channel 1: (450, 288, 870, 588),
                                                        // 420 left of the slot.
                                                        int x32 = WSL1[i].X - 420; int y32 = WSL1[i].Y + 315; int w32 = WSL1[i].Width - 960; int h32 = WSL1[i].Height - 648;
                                                        s032r1 = new Rectangle(x32, y32, w32, h32);
                                                        Rectangle s032f1 = new Rectangle(s032r1.X - 1, s032r1.Y - 1, s032r1.Width, s032r1.Height);
                                                        graphic.DrawImage(sOut1, s032r1);
                                                        graphic.DrawImage(sOut1, s032f1);

                                                    }
                                                    else
                                                    {
                                                        // NO with WTFN is 415 left and 200 wider (width
                                                        // −760): channel 1 gives (455, 288, 1070, 588).
                                                        int x322 = WSL1[i].X - 415; int y322 = WSL1[i].Y + 315; int w322 = WSL1[i].Width - 760; int h322 = WSL1[i].Height - 648;
                                                        s032r1 = new Rectangle(x322, y322, w322, h322);
                                                        Rectangle s0322f1 = new Rectangle(s032r1.X - 1, s032r1.Y - 1, s032r1.Width, s032r1.Height);
                                                        graphic.DrawImage(sOut2, s032r1);
                                                        graphic.DrawImage(sOut2, s0322f1);

                                                    }

                                                    float fontSize9 = 30.25F;
                                                    // The tank label is placed from the WTFN graphic's
                                                    // slot, y 528 for channel 1, while the model label
                                                    // follows the switch graphic.
                                                    Point fSel9 = new Point(90, s09r1.Y + 240);
                                                    // The model label sits 255 left of the switch
                                                    // graphic and 100 below its top, so it follows the
                                                    // NC or NO rectangle; for channel 1 with NC that is
                                                    // (195, 388).
                                                    Point fType9 = new Point(s032r1.X - 255, s032r1.Y + 100);
                                                    DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize9, FontStyle.Bold, Brushes.Black, fSel9);
                                                    DrawText(graphic, "Fill Alarm High Level Switch", "Microsoft Sans Serif", fontSize9 - 2, FontStyle.Bold, Brushes.Black, fType9);
                                                    // The connector starts at X+540 instead of X+430,
                                                    // which shortens its horizontal run from 245 to 135
                                                    // pixels.
                                                    Point sensr8p1 = new Point((WSL1[i].X + 540), (WSL1[i].Y + 773)); Point sensr8p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                    Point sensr8p3 = new Point((WSL1[i].X + 540), (WSL1[i].Y + 682)); Point sensr8p4 = new Point((WSL1[i].X + 541), (WSL1[i].Y + 772));
                                                    Point sensr8p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr8p6 = new Point((WSL1[i].X + 541), (WSL1[i].Y + 681));
                                                    graphic.DrawLine(blackPen, sensr8p1, sensr8p2);
                                                    graphic.DrawLine(blackPen, sensr8p1, sensr8p3);
                                                    graphic.DrawLine(blackPen, sensr8p4, sensr8p5);
                                                    graphic.DrawLine(blackPen, sensr8p4, sensr8p6);

                                                }
                                                else
                                                {
                                                    // Declared without a value and assigned on both
                                                    // branches. C# definite assignment therefore lets
                                                    // the label positions below read it, whichever
                                                    // graphic was drawn.
                                                    Rectangle s010r1;
                                                    // Only an exact "Normally Closed" selects the NC
                                                    // graphic; every other value, expected or not, falls
                                                    // through to the NO graphic.
                                                    if (Priority[i] == "Normally Closed")
                                                    {

                                                        // The NC graphic here uses a smaller slot than the
                                                        // other switches: channel 1 gives (950, 323, 730,
                                                        // 488), labels at (90, 563) and (695, 423).
                                                        int x10 = WSL1[i].X + 80; int y10 = WSL1[i].Y + 350; int w10 = WSL1[i].Width - 1100; int h10 = WSL1[i].Height - 748;
                                                        s010r1 = new Rectangle(x10, y10, w10, h10);
                                                        Rectangle s010f1 = new Rectangle(s010r1.X - 1, s010r1.Y - 1, s010r1.Width, s010r1.Height);
                                                        graphic.DrawImage(sOut1, s010r1);
                                                        graphic.DrawImage(sOut1, s010f1);

                                                    }
                                                    else
                                                    {

                                                        // NO: X+25 and 200 wider, so channel 1 gives (895,
                                                        // 288, 1070, 588), with labels at (90, 528) and
                                                        // (640, 388).
                                                        int x10 = WSL1[i].X + 25; int y10 = WSL1[i].Y + 315; int w10 = WSL1[i].Width - 760; int h10 = WSL1[i].Height - 648;
                                                        s010r1 = new Rectangle(x10, y10, w10, h10);
                                                        Rectangle s010f1 = new Rectangle(s010r1.X - 1, s010r1.Y - 1, s010r1.Width, s010r1.Height);
                                                        graphic.DrawImage(sOut2, s010r1);
                                                        graphic.DrawImage(sOut2, s010f1);

                                                    }
                                                    float fontSize10 = 30.25F;
                                                    Point fSel10 = new Point(90, s010r1.Y + 240);
                                                    Point fType10 = new Point(s010r1.X - 255, s010r1.Y + 100);
                                                    DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize10, FontStyle.Bold, Brushes.Black, fSel10);
                                                    DrawText(graphic, "Fill Alarm High Level Switch", "Microsoft Sans Serif", fontSize10 - 2, FontStyle.Bold, Brushes.Black, fType10);
                                                    // Without the WTFN graphic, the connector starts at
                                                    // the usual X+430, giving the full 245-pixel
                                                    // horizontal run.
                                                    Point sensr9p1 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 773)); Point sensr9p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                    Point sensr9p3 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 682)); Point sensr9p4 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 772));
                                                    Point sensr9p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr9p6 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 681));
                                                    graphic.DrawLine(blackPen, sensr9p1, sensr9p2);
                                                    graphic.DrawLine(blackPen, sensr9p1, sensr9p3);
                                                    graphic.DrawLine(blackPen, sensr9p4, sensr9p5);
                                                    graphic.DrawLine(blackPen, sensr9p4, sensr9p6);
                                                }
                                            }
                                            break;

                                        // A single graphic in the reduced slot with the standard
                                        // wires from X+430; the label shows only the short model
                                        // text.
                                        case "Leak Sensor HD-A2-C dry/oil/water discriminating":
                                            {
                                                // Same reduced slot as the 18 ft sensor. For channel
                                                // 5 (Y 1497), the graphic is at (885, 1812, 870,
                                                // 588).
                                                int x11 = WSL1[i].X + 15; int y11 = WSL1[i].Y + 315; int w11 = WSL1[i].Width - 960; int h11 = WSL1[i].Height - 648;
                                                Rectangle s011r1 = new Rectangle(x11, y11, w11, h11);
                                                Rectangle s011f1 = new Rectangle(s011r1.X - 1, s011r1.Y - 1, s011r1.Width, s011r1.Height);
                                                graphic.DrawImage(dOut, s011r1);
                                                graphic.DrawImage(dOut, s011f1);
                                                // Several cases declare a local named fontSize10.
                                                // Each lives in its own braced block, so the names
                                                // do not clash.
                                                float fontSize10 = 30.25F;
                                                Point fSel11 = new Point(90, s011r1.Y + 240);
                                                // The model label is at x 630 (885 − 255), on the
                                                // same Y+240 line as the tank label.
                                                Point fType11 = new Point(s011r1.X - 255, s011r1.Y + 240);
                                                DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize10, FontStyle.Bold, Brushes.Black, fSel11);
                                                DrawText(graphic, "HD-A2-C", "Microsoft Sans Serif", fontSize10 - 2, FontStyle.Bold, Brushes.Black, fType11);
                                                Point sensr10p1 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 773)); Point sensr10p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                Point sensr10p3 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 682)); Point sensr10p4 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 772));
                                                Point sensr10p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr10p6 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 681));
                                                graphic.DrawLine(blackPen, sensr10p1, sensr10p2);
                                                graphic.DrawLine(blackPen, sensr10p1, sensr10p3);
                                                graphic.DrawLine(blackPen, sensr10p4, sensr10p5);
                                                graphic.DrawLine(blackPen, sensr10p4, sensr10p6);
                                            }
                                            break;

                                        // Mirrors the fill-alarm switch above, but draws the
                                        // leak-switch graphics sOut3 (NC) and sOut4 (NO) instead
                                        // of sOut1 and sOut2.
                                        case "Leak Sensor Switch Contact":
                                            {
                                                // Same two WTFN strings as the fill-alarm switch.
                                                // Anything else, including a plain "Normally Open",
                                                // goes to the else branch.
                                                if (Priority[i] == "Normally Closed + WTFN" || Priority[i] == "Normally Open + WTFN")
                                                {

                                                    int x13 = WSL1[i].X + 15; int y13 = WSL1[i].Y + 315; int w13 = WSL1[i].Width - 960; int h13 = WSL1[i].Height - 648;
                                                    Rectangle s013r1 = new Rectangle(x13, y13, w13, h13);
                                                    Rectangle s013f1 = new Rectangle(s013r1.X - 1, s013r1.Y - 1, s013r1.Width, s013r1.Height);
                                                    // sOut10 is the same WTFN graphic as in the
                                                    // fill-alarm switch case; only the switch graphics
                                                    // beside it differ.
                                                    graphic.DrawImage(sOut10, s013r1);
                                                    graphic.DrawImage(sOut10, s013f1);
                                                    Rectangle s0322r1;
                                                    // Slot offsets match the fill-alarm WTFN branch: NC
                                                    // 420 left at normal width, NO 415 left and 200
                                                    // wider.
                                                    if (Priority[i] == "Normally Closed + WTFN")
                                                    {
                                                        int x322 = WSL1[i].X - 420; int y322 = WSL1[i].Y + 315; int w322 = WSL1[i].Width - 960; int h322 = WSL1[i].Height - 648;
                                                        s0322r1 = new Rectangle(x322, y322, w322, h322);
                                                        Rectangle s0322f1 = new Rectangle(s0322r1.X - 1, s0322r1.Y - 1, s0322r1.Width, s0322r1.Height);
                                                        graphic.DrawImage(sOut3, s0322r1);
                                                        graphic.DrawImage(sOut3, s0322f1);

                                                    }
                                                    else
                                                    {
                                                        int x322 = WSL1[i].X - 415; int y322 = WSL1[i].Y + 315; int w322 = WSL1[i].Width - 760; int h322 = WSL1[i].Height - 648;
                                                        s0322r1 = new Rectangle(x322, y322, w322, h322);
                                                        Rectangle s0322f1 = new Rectangle(s0322r1.X - 1, s0322r1.Y - 1, s0322r1.Width, s0322r1.Height);
                                                        graphic.DrawImage(sOut4, s0322r1);
                                                        graphic.DrawImage(sOut4, s0322f1);

                                                    }

                                                    float fontSize9 = 30.25F;
                                                    // The tank label is placed from the WTFN slot, y 528
                                                    // for channel 1, the same as in the fill-alarm WTFN
                                                    // branch.
                                                    Point fSel12 = new Point(90, s013r1.Y + 240);
                                                    // For NO on channel 1, the label lands at (200,
                                                    // 388): 455 − 255 across and 288 + 100 down.
                                                    Point fType12 = new Point(s0322r1.X - 255, s0322r1.Y + 100);
                                                    DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize9, FontStyle.Bold, Brushes.Black, fSel12);
                                                    DrawText(graphic, "Leak Sensor Switch Contact", "Microsoft Sans Serif", fontSize9 - 2, FontStyle.Bold, Brushes.Black, fType12);
                                                    // The same 135-pixel horizontal run from X+540 as in
                                                    // the fill-alarm WTFN branch.
                                                    Point sensr11p1 = new Point((WSL1[i].X + 540), (WSL1[i].Y + 773)); Point sensr11p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                    Point sensr11p3 = new Point((WSL1[i].X + 540), (WSL1[i].Y + 682)); Point sensr11p4 = new Point((WSL1[i].X + 541), (WSL1[i].Y + 772));
                                                    Point sensr11p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr11p6 = new Point((WSL1[i].X + 541), (WSL1[i].Y + 681));
                                                    graphic.DrawLine(blackPen, sensr11p1, sensr11p2);
                                                    graphic.DrawLine(blackPen, sensr11p1, sensr11p3);
                                                    graphic.DrawLine(blackPen, sensr11p4, sensr11p5);
                                                    graphic.DrawLine(blackPen, sensr11p4, sensr11p6);

                                                }
                                                else
                                                {
                                                    Rectangle s013r1;
                                                    // Unlike the fill-alarm switch, the NC graphic here
                                                    // uses the ordinary reduced slot, (885, 288, 870,
                                                    // 588) for channel 1.
                                                    if (Priority[i] == "Normally Closed")
                                                    {

                                                        int x13 = WSL1[i].X + 15; int y13 = WSL1[i].Y + 315; int w13 = WSL1[i].Width - 960; int h13 = WSL1[i].Height - 648;
                                                        s013r1 = new Rectangle(x13, y13, w13, h13);
                                                        Rectangle s013f1 = new Rectangle(s013r1.X - 1, s013r1.Y - 1, s013r1.Width, s013r1.Height);
                                                        graphic.DrawImage(sOut3, s013r1);
                                                        graphic.DrawImage(sOut3, s013f1);

                                                    }
                                                    else
                                                    {

                                                        // NO shifts 10 further right and is 200 wider: (895,
                                                        // 288, 1070, 588) for channel 1.
                                                        int x13 = WSL1[i].X + 25; int y13 = WSL1[i].Y + 315; int w13 = WSL1[i].Width - 760; int h13 = WSL1[i].Height - 648;
                                                        s013r1 = new Rectangle(x13, y13, w13, h13);
                                                        Rectangle s013f1 = new Rectangle(s013r1.X - 1, s013r1.Y - 1, s013r1.Width, s013r1.Height);
                                                        graphic.DrawImage(sOut4, s013r1);
                                                        graphic.DrawImage(sOut4, s013f1);

                                                    }
                                                    float fontSize11 = 30.25F;
                                                    // y 528 for channel 1 with either graphic, since NC
                                                    // and NO share Y+315 in this branch.
                                                    Point fSel13 = new Point(90, s013r1.Y + 240);
                                                    // The model label is at (630, 388) for NC and (640,
                                                    // 388) for NO on channel 1, 255 left of the
                                                    // respective graphic.
                                                    Point fType13 = new Point(s013r1.X - 255, s013r1.Y + 100);
                                                    DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize11, FontStyle.Bold, Brushes.Black, fSel13);
                                                    DrawText(graphic, "Leak Sensor Switch Contact", "Microsoft Sans Serif", fontSize11 - 2, FontStyle.Bold, Brushes.Black, fType13);
                                                    Point sensr12p1 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 773)); Point sensr12p2 = new Point((WSL1[i].X + 675), (WSL1[i].Y + 773));
                                                    Point sensr12p3 = new Point((WSL1[i].X + 430), (WSL1[i].Y + 682)); Point sensr12p4 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 772));
                                                    Point sensr12p5 = new Point((WSL1[i].X + 676), (WSL1[i].Y + 772)); Point sensr12p6 = new Point((WSL1[i].X + 431), (WSL1[i].Y + 681));
                                                    graphic.DrawLine(blackPen, sensr12p1, sensr12p2);
                                                    graphic.DrawLine(blackPen, sensr12p1, sensr12p3);
                                                    graphic.DrawLine(blackPen, sensr12p4, sensr12p5);
                                                    graphic.DrawLine(blackPen, sensr12p4, sensr12p6);
                                                }
                                            }
                                            break;

                                    }

                                }
                            }

                            // Ends layout 0. The page is then saved after the using block and
                            // rebuilt with a legend.
                            break;

                        // Layout 1 draws, in order, the second base layout, digital inputs 7–10,
                        // relays 1–6 with any fill-alarm model drawing, the optional D3 graphic,
                        // the communication graphics and the legend; later drawings paint over
                        // earlier ones where they overlap.
                        case 1:

                            {
                                // The second base layout is placed at (−1500, −300) and scaled to
                                // 6000 × 3600, so parts of it fall outside the page.
                                graphic.DrawImage(r01fs, -1500, -300, 6000, 3600);
                                graphic.DrawImage(r01fs, -1501, -301, 6000, 3600);
                            }

                            // Digital channels 7–10 (indices 6–9) use WSL1[6]–WSL1[9]. Only
                            // graphics and labels are drawn for them, never connector lines.
                            for (Int32 i = 6; i < 10; i++)
                            {
                                // Same "DISABLE" rule as layout 0. A disabled digital channel
                                // leaves only the base drawing in its area.
                                if (tankSel[i] != "DISABLE")
                                {

                                    // Layout 1 knows four input functions. Any other function
                                    // string on channels 7–10, including the analog sensor names
                                    // of layout 0, draws nothing.
                                    switch (inputFunc[i])
                                    {
                                        // Leak switch on a digital channel. Its graphics use the
                                        // full slot size rather than the reduced size of layout 0.
                                        case "Leak Sensor Switch Contact":
                                            {
                                                // With WTFN the WTFN graphic takes the whole slot,
                                                // shifted 30 left and 48 up; for channel 7, WSL1[6]
                                                // = (0, 300, 1830, 1236) gives (−30, 252, 1830,
                                                // 1236).
                                                if (Priority[i] == "Normally Closed + WTFN" || Priority[i] == "Normally Open + WTFN")
                                                {

                                                    // For channel 8, WSL1[7] = (21, 1170, 2430, 1740)
                                                    // gives (−9, 1122, 2430, 1740).
                                                    int x14 = WSL1[i].X - 30; int y14 = WSL1[i].Y - 48; int w14 = WSL1[i].Width; int h14 = WSL1[i].Height;
                                                    Rectangle s014r1 = new Rectangle(x14, y14, w14, h14);
                                                    Rectangle s014f1 = new Rectangle(s014r1.X - 1, s014r1.Y - 1, s014r1.Width, s014r1.Height);
                                                    graphic.DrawImage(sOut10, s014r1);
                                                    graphic.DrawImage(sOut10, s014f1);
                                                    Rectangle s0324r1;
                                                    if (Priority[i] == "Normally Closed + WTFN")
                                                    {
                                                        // NC and NO share the same rectangle, 240 left, 63
                                                        // up and 45 taller: (−240, 237, 1830, 1281) for
                                                        // channel 7; only the image differs.
                                                        int x324 = WSL1[i].X - 240; int y324 = WSL1[i].Y - 63; int w324 = WSL1[i].Width; int h324 = WSL1[i].Height + 45;
                                                        s0324r1 = new Rectangle(x324, y324, w324, h324);
                                                        Rectangle s0324f1 = new Rectangle(s0324r1.X - 1, s0324r1.Y - 1, s0324r1.Width, s0324r1.Height);
                                                        graphic.DrawImage(sOut3, s0324r1);
                                                        graphic.DrawImage(sOut3, s0324f1);

                                                    }
                                                    else
                                                    {
                                                        int x324 = WSL1[i].X - 240; int y324 = WSL1[i].Y - 63; int w324 = WSL1[i].Width; int h324 = WSL1[i].Height + 45;
                                                        s0324r1 = new Rectangle(x324, y324, w324, h324);
                                                        Rectangle s0324f1 = new Rectangle(s0324r1.X - 1, s0324r1.Y - 1, s0324r1.Width, s0324r1.Height);
                                                        graphic.DrawImage(sOut4, s0324r1);
                                                        graphic.DrawImage(sOut4, s0324f1);

                                                    }

                                                    float fontSize10 = 30.25F;
                                                    Point fSel14 = new Point(90, s014r1.Y + 240);
                                                    // The function label sits 255 left of the switch
                                                    // graphic at Y+240, while the tank label keeps x 90
                                                    // at the WTFN graphic's Y+240, y 492 for channel 7.
                                                    Point fType14 = new Point(s0324r1.X - 255, s0324r1.Y + 240);
                                                    DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize10, FontStyle.Bold, Brushes.Black, fSel14);
                                                    DrawText(graphic, "Leak Sensor Switch Contact", "Microsoft Sans Serif", fontSize10 - 2, FontStyle.Bold, Brushes.Black, fType14);

                                                }
                                                else
                                                {
                                                    // Without WTFN only the switch graphic is drawn, 120
                                                    // left and 63 up, (−120, 237, 1830, 1281) for
                                                    // channel 7, and only the tank label, at Y+84, y
                                                    // 321.
                                                    Rectangle s015r1;
                                                    if (Priority[i] == "Normally Closed")
                                                    {

                                                        // Channel 8 gives (−99, 1107, 2430, 1785): 21 − 120,
                                                        // 1170 − 63 and 1740 + 45.
                                                        int x15 = WSL1[i].X - 120; int y15 = WSL1[i].Y - 63; int w15 = WSL1[i].Width; int h15 = WSL1[i].Height + 45;
                                                        s015r1 = new Rectangle(x15, y15, w15, h15);
                                                        Rectangle s015f1 = new Rectangle(s015r1.X - 1, s015r1.Y - 1, s015r1.Width, s015r1.Height);
                                                        graphic.DrawImage(sOut3, s015r1);
                                                        graphic.DrawImage(sOut3, s015f1);

                                                    }
                                                    else
                                                    {

                                                        int x15 = WSL1[i].X - 120; int y15 = WSL1[i].Y - 63; int w15 = WSL1[i].Width; int h15 = WSL1[i].Height + 45;
                                                        s015r1 = new Rectangle(x15, y15, w15, h15);
                                                        Rectangle s015f1 = new Rectangle(s015r1.X - 1, s015r1.Y - 1, s015r1.Width, s015r1.Height);
                                                        graphic.DrawImage(sOut4, s015r1);
                                                        graphic.DrawImage(sOut4, s015f1);

                                                    }
                                                    float fontSize11 = 30.25F;
                                                    // This branch draws no function label. For channel
                                                    // 9, WSL1[8] = (−330, 1263, …), the tank label lands
                                                    // at (90, 1284).
                                                    Point fSel15 = new Point(90, s015r1.Y + 84);
                                                    DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize11, FontStyle.Bold, Brushes.Black, fSel15);
                                                }
                                            }
                                            break;

                                        // Same structure as the leak switch above with the
                                        // fill-alarm switch graphics sOut1 and sOut2, whose slots
                                        // keep the full slot height.
                                        case "Fill Alarm High Level Switch":
                                            {
                                                if (Priority[i] == "Normally Closed + WTFN" || Priority[i] == "Normally Open + WTFN")
                                                {

                                                    // The WTFN graphic is placed exactly as in the
                                                    // leak-switch case, 30 left and 48 up. The switch
                                                    // graphics in this case, unlike the leak switch's,
                                                    // keep the slot height.
                                                    int x16 = WSL1[i].X - 30; int y16 = WSL1[i].Y - 48; int w16 = WSL1[i].Width; int h16 = WSL1[i].Height;
                                                    Rectangle s016r1 = new Rectangle(x16, y16, w16, h16);
                                                    Rectangle s016f1 = new Rectangle(s016r1.X - 1, s016r1.Y - 1, s016r1.Width, s016r1.Height);
                                                    graphic.DrawImage(sOut10, s016r1);
                                                    graphic.DrawImage(sOut10, s016f1);
                                                    Rectangle s0325r1;
                                                    if (Priority[i] == "Normally Closed + WTFN")
                                                    {
                                                        // With WTFN the switch sits 270 left and 33 up:
                                                        // (−270, 267, 1830, 1236) for channel 7, and the
                                                        // tank label goes to (90, 351).
                                                        int x325 = WSL1[i].X - 270; int y325 = WSL1[i].Y - 33; int w325 = WSL1[i].Width; int h325 = WSL1[i].Height;
                                                        s0325r1 = new Rectangle(x325, y325, w325, h325);
                                                        Rectangle s0325f1 = new Rectangle(s0325r1.X - 1, s0325r1.Y - 1, s0325r1.Width, s0325r1.Height);
                                                        graphic.DrawImage(sOut1, s0325r1);
                                                        graphic.DrawImage(sOut1, s0325f1);
                                                    }
                                                    else
                                                    {
                                                        int x325 = WSL1[i].X - 270; int y325 = WSL1[i].Y - 33; int w325 = WSL1[i].Width; int h325 = WSL1[i].Height;
                                                        s0325r1 = new Rectangle(x325, y325, w325, h325);
                                                        Rectangle s0325f1 = new Rectangle(s0325r1.X - 1, s0325r1.Y - 1, s0325r1.Width, s0325r1.Height);
                                                        graphic.DrawImage(sOut2, s0325r1);
                                                        graphic.DrawImage(sOut2, s0325f1);
                                                    }

                                                    float fontSize11 = 30.25F;
                                                    // Here the tank label follows the switch graphic,
                                                    // not the WTFN graphic. Neither branch of this case
                                                    // draws a function label.
                                                    Point fSel16 = new Point(90, s0325r1.Y + 84);
                                                    DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize11, FontStyle.Bold, Brushes.Black, fSel16);

                                                }
                                                else
                                                {
                                                    Rectangle s017r1;
                                                    if (Priority[i] == "Normally Closed")
                                                    {

                                                        // Without WTFN the switch sits 120 left and 33 up,
                                                        // (−120, 267, 1830, 1236) for channel 7, with the
                                                        // tank label again at Y+84.
                                                        int x17 = WSL1[i].X - 120; int y17 = WSL1[i].Y - 33; int w17 = WSL1[i].Width; int h17 = WSL1[i].Height;
                                                        s017r1 = new Rectangle(x17, y17, w17, h17);
                                                        Rectangle s017f1 = new Rectangle(s017r1.X - 1, s017r1.Y - 1, s017r1.Width, s017r1.Height);
                                                        graphic.DrawImage(sOut1, s017r1);
                                                        graphic.DrawImage(sOut1, s017f1);

                                                    }
                                                    else
                                                    {

                                                        int x17 = WSL1[i].X - 120; int y17 = WSL1[i].Y - 33; int w17 = WSL1[i].Width; int h17 = WSL1[i].Height;
                                                        s017r1 = new Rectangle(x17, y17, w17, h17);
                                                        Rectangle s017f1 = new Rectangle(s017r1.X - 1, s017r1.Y - 1, s017r1.Width, s017r1.Height);
                                                        graphic.DrawImage(sOut2, s017r1);
                                                        graphic.DrawImage(sOut2, s017f1);

                                                    }
                                                    float fontSize16 = 30.25F;
                                                    // For channel 10, WSL1[9] = (−300, 1323, …) puts the
                                                    // switch at (−420, 1290) and the tank label at (90,
                                                    // 1374).
                                                    Point fSel17 = new Point(90, s017r1.Y + 84);
                                                    DrawText(graphic, tankSel[i], "Microsoft Sans Serif", fontSize16, FontStyle.Bold, Brushes.Black, fSel17);
                                                }
                                            }
                                            break;

                                        // Placement depends on the channel: index 6 (channel 7),
                                        // indices 7–8, and the remainder, which in this loop is
                                        // only index 9. Priority must be exactly "Normally Closed"
                                        // or "Normally Open"; the two tests are separate ifs, so
                                        // any other value draws nothing.
                                        case "Idle Tank Theft Alarm Enable":
                                            {
                                                // The branches key on the list index, not on the
                                                // slot: i == 6 is channel 7.
                                                if (i == 6)
                                                {
                                                    // For channel 7 the graphic slot is (740, 830, 830,
                                                    // 106), a narrow strip to the right of the channel's
                                                    // slot origin.
                                                    int x18 = WSL1[i].X + 740; int y18 = WSL1[i].Y + 530; int w18 = WSL1[i].Width - 1000; int h18 = WSL1[i].Height - 1130;
                                                    Rectangle s018r1 = new Rectangle(x18, y18, w18, h18);
                                                    Rectangle s018f1 = new Rectangle(s018r1.X - 1, s018r1.Y - 1, s018r1.Width, s018r1.Height);

                                                    // Both ifs are tested on every pass. Priority[i]
                                                    // holds a single string, so at most one of them
                                                    // draws.
                                                    if (Priority[i] == "Normally Closed")
                                                    {
                                                        graphic.DrawImage(sOut12, s018r1);
                                                        graphic.DrawImage(sOut12, s018f1);
                                                    }
                                                    if (Priority[i] == "Normally Open")
                                                    {
                                                        // The NO graphic moves 30 up and left from the NC
                                                        // spot, giving (710, 800) for channel 7.
                                                        s018r1.X = s018r1.X - 30; s018r1.Y = s018r1.Y - 30;
                                                        s018f1.X = s018f1.X - 30; s018f1.Y = s018f1.Y - 30;
                                                        graphic.DrawImage(sOut11, s018r1);
                                                        graphic.DrawImage(sOut11, s018f1);
                                                    }

                                                }
                                                else if (i > 6 && i <= 8)
                                                {
                                                    // For channel 8, WSL1[7] = (21, 1170, 2430, 1740)
                                                    // gives (766, 1685, 1430, 640).
                                                    int x18 = WSL1[i].X + 745; int y18 = WSL1[i].Y + 515; int w18 = WSL1[i].Width - 1000; int h18 = WSL1[i].Height - 1100;
                                                    // For channel 9, WSL1[8] = (−330, 1263, 2520, 1860)
                                                    // gives (415, 1778, 1520, 760).
                                                    Rectangle s018r1 = new Rectangle(x18, y18, w18, h18);
                                                    Rectangle s018f1 = new Rectangle(s018r1.X - 1, s018r1.Y - 1, s018r1.Width, s018r1.Height);

                                                    if (Priority[i] == "Normally Closed")
                                                    {
                                                        graphic.DrawImage(sOut12, s018r1);
                                                        graphic.DrawImage(sOut12, s018f1);
                                                    }
                                                    if (Priority[i] == "Normally Open")
                                                    {
                                                        // The NO graphic grows by 300 each way and moves 125
                                                        // left and 190 up; channel 8 becomes (641, 1495,
                                                        // 1730, 940).
                                                        s018r1.Width = s018r1.Width + 300; s018r1.Height = s018r1.Height + 300;
                                                        s018f1.Width = s018f1.Width + 300; s018f1.Height = s018f1.Height + 300;
                                                        s018r1.X = s018r1.X - 125; s018r1.Y = s018r1.Y - 190;
                                                        s018f1.X = s018f1.X - 125; s018f1.Y = s018f1.Y - 190;
                                                        graphic.DrawImage(sOut11, s018r1);
                                                        graphic.DrawImage(sOut11, s018f1);
                                                    }

                                                }
                                                else
                                                {
                                                    // Channel 10 uses sOut14 (NC) and sOut13 (NO):
                                                    // WSL1[9] = (−300, 1323, 2550, 1860) gives (270,
                                                    // 1623, 1750, 960), and NO moves it 25 right and 135
                                                    // down to (295, 1758).
                                                    int x19 = WSL1[i].X + 570; int y19 = WSL1[i].Y + 300; int w19 = WSL1[i].Width - 800; int h19 = WSL1[i].Height - 900;
                                                    Rectangle s019r1 = new Rectangle(x19, y19, w19, h19);
                                                    Rectangle s019f1 = new Rectangle(s019r1.X - 1, s019r1.Y - 1, s019r1.Width, s019r1.Height);

                                                    if (Priority[i] == "Normally Closed")
                                                    {
                                                        graphic.DrawImage(sOut14, s019r1);
                                                        graphic.DrawImage(sOut14, s019f1);

                                                    }
                                                    // The NO shift is applied to both the graphic and
                                                    // its shadow, so the two stay one pixel apart.
                                                    if (Priority[i] == "Normally Open")
                                                    {
                                                        s019r1.X = s019r1.X + 25; s019r1.Y = s019r1.Y + 135;
                                                        s019f1.X = s019f1.X + 25; s019f1.Y = s019f1.Y + 135;
                                                        graphic.DrawImage(sOut13, s019r1);
                                                        graphic.DrawImage(sOut13, s019f1);
                                                    }

                                                }
                                            }
                                            break;

                                        // NC and NO draw the same graphic; only the slot differs
                                        // between channel 7 and later channels, and other priority
                                        // strings draw nothing.
                                        case "Common Alarm Remote Silence":
                                            {

                                                // Channel 7's strip is 30 pixels taller than the
                                                // theft-alarm strip (height −1100 instead of −1130),
                                                // giving 136 against 106.
                                                if (i == 6)
                                                {
                                                    // Channel 7 gives (420, 890, 830, 136).
                                                    int x20 = WSL1[i].X + 420; int y20 = WSL1[i].Y + 590; int w20 = WSL1[i].Width - 1000; int h20 = WSL1[i].Height - 1100;
                                                    Rectangle s020r1 = new Rectangle(x20, y20, w20, h20);
                                                    Rectangle s020f1 = new Rectangle(s020r1.X - 1, s020r1.Y - 1, s020r1.Width, s020r1.Height);

                                                    // The NC and NO tests draw the same image at the
                                                    // same place, so the only priority values that
                                                    // change the result are the ones that match neither,
                                                    // and they draw nothing.
                                                    if (Priority[i] == "Normally Closed")
                                                    {
                                                        graphic.DrawImage(sOut15, s020r1);
                                                        graphic.DrawImage(sOut15, s020f1);
                                                    }
                                                    if (Priority[i] == "Normally Open")
                                                    {
                                                        graphic.DrawImage(sOut15, s020r1);
                                                        graphic.DrawImage(sOut15, s020f1);
                                                    }


                                                }
                                                else if (i > 6)
                                                {
                                                    // Later channels use Y+570 and height −1050; channel
                                                    // 8 gives (441, 1740, 1430, 690).
                                                    int x20 = WSL1[i].X + 420; int y20 = WSL1[i].Y + 570; int w20 = WSL1[i].Width - 1000; int h20 = WSL1[i].Height - 1050;
                                                    // Channel 10 gives (120, 1893, 1550, 810): −300 +
                                                    // 420, 1323 + 570, 2550 − 1000 and 1860 − 1050.
                                                    Rectangle s020r1 = new Rectangle(x20, y20, w20, h20);
                                                    Rectangle s020f1 = new Rectangle(s020r1.X - 1, s020r1.Y - 1, s020r1.Width, s020r1.Height);

                                                    if (Priority[i] == "Normally Closed")
                                                    {
                                                        graphic.DrawImage(sOut15, s020r1);
                                                        graphic.DrawImage(sOut15, s020f1);
                                                    }
                                                    if (Priority[i] == "Normally Open")
                                                    {
                                                        graphic.DrawImage(sOut15, s020r1);
                                                        graphic.DrawImage(sOut15, s020f1);
                                                    }

                                                }

                                            }
                                            break;
                                    }
                                }
                            }

                            // One pass per relay, i = 0–5, with relay i drawn in WSL2[i + 1].
                            // Nothing in the loop is drawn unless D3Upgrade is false and
                            // NumberOfTanks equals 2; the test sits inside the loop and gives the
                            // same answer on every pass.
                            for (Int32 i = 0; i < relayOuts.Count; i++)
                            {

                                //Loop through and find the relay outputs
                                if (GlobalVariables.D3Upgrade.Equals(false) && GlobalVariables.NumberOfTanks.Equals(2))
                                {
                                    // Function strings must match exactly; "Not Applicable",
                                    // "Common Alarm" and any unlisted string draw nothing for the
                                    // relay.
                                    switch (relayOuts[i])
                                    {
                                        case "Not Applicable":

                                            break;

                                        case "Common Alarm":
                                            break;

                                        // A relay's graphic depends only on its own function
                                        // string and index. Two relays with the same function draw
                                        // the same kind of graphic in two different slots.
                                        case "Combined Tank A or B or Common-area Leak Alarm":

                                            // For relay 1, WSL2[1] = (−770, −810, 8000, 3200)
                                            // gives (−1130, −810, 8000, 3200). Relays 1–4 (i < 4)
                                            // get img13 and relays 5–6 img14; most cases below
                                            // split on i < 4 the same way.
                                            int s1p2x = WSL2[i + 1].X - 360; int s1p2y = WSL2[i + 1].Y; int s1p2w = WSL2[i + 1].Width; int s1p2h = WSL2[i + 1].Height;
                                            Rectangle s012r1 = new Rectangle(s1p2x, s1p2y, s1p2w, s1p2h);
                                            Rectangle s012f1;
                                            s012f1 = new Rectangle(s012r1.X - 1, s012r1.Y - 1, s012r1.Width, s012r1.Height);
                                            // i < 4 means relays 1–4. For relay 6 (i = 5), WSL2[6]
                                            // = (−750, −70, 7900, 3100) places img14 at (−1110,
                                            // −70).
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img13, s012r1);
                                                graphic.DrawImage(img13, s012f1);
                                            }
                                            else
                                            {
                                                graphic.DrawImage(img14, s012r1);
                                                graphic.DrawImage(img14, s012f1);
                                            }
                                            break;

                                        case "Tank A Leak":
                                            // 290 left and 120 down: relay 1 gives (−1060, −690,
                                            // 8000, 3200).
                                            int s1p3x = WSL2[i + 1].X - 290; int s1p3y = WSL2[i + 1].Y + 120; int s1p3w = WSL2[i + 1].Width; int s1p3h = WSL2[i + 1].Height;
                                            Rectangle s0315r1 = new Rectangle(s1p3x, s1p3y, s1p3w, s1p3h);
                                            Rectangle s0315f1;
                                            s0315f1 = new Rectangle(s0315r1.X - 1, s0315r1.Y - 1, s0315r1.Width, s0315r1.Height);
                                            // Relays 1–4 draw img16 and relays 5–6 img17; the
                                            // D3Upgrade test always holds here because the loop
                                            // guard already requires it.
                                            if (i < 4 && GlobalVariables.D3Upgrade == false)
                                            {
                                                graphic.DrawImage(img16, s0315r1);
                                                graphic.DrawImage(img16, s0315f1);
                                            }
                                            else if (i >= 4)
                                            {
                                                // For relay 5, the graphic lands at (−1040, −180,
                                                // 7900, 3100): −750 − 290 and −300 + 120.
                                                graphic.DrawImage(img17, s0315r1);
                                                graphic.DrawImage(img17, s0315f1);
                                            }

                                            break;

                                        case "Tank B Leak":
                                            // Placed 2210 left of the slot, (−2980, −690) for
                                            // relay 1; the relay 5–6 variant moves a further 10
                                            // right.
                                            int s1p4x = WSL2[i + 1].X - 2210; int s1p4y = WSL2[i + 1].Y + 120; int s1p4w = WSL2[i + 1].Width; int s1p4h = WSL2[i + 1].Height;
                                            Rectangle s0316r1 = new Rectangle(s1p4x, s1p4y, s1p4w, s1p4h);
                                            Rectangle s0316f1;
                                            s0316f1 = new Rectangle(s0316r1.X - 1, s0316r1.Y - 1, s0316r1.Width, s0316r1.Height);
                                            // img19 for relays 1–4, img20 for relays 5–6.
                                            if (i < 4 && GlobalVariables.D3Upgrade == false)
                                            {
                                                graphic.DrawImage(img19, s0316r1);
                                                graphic.DrawImage(img19, s0316f1);
                                            }
                                            else if (i >= 4)
                                            {
                                                // Relay 5 ends at (−2950, −180): −750 − 2210 + 10
                                                // across and −300 + 120 down.
                                                s0316r1.X = s0316r1.X + 10; s0316f1.X = s0316f1.X + 10;
                                                graphic.DrawImage(img20, s0316r1);
                                                graphic.DrawImage(img20, s0316f1);
                                            }


                                            break;

                                        case "Common-area Leak Alarm":
                                            // Placed 395 right and 120 down, (−375, −690) for
                                            // relay 1; img22 for relays 1–4, img23 for 5–6.
                                            int s1p5x = WSL2[i + 1].X + 395; int s1p5y = WSL2[i + 1].Y + 120; int s1p5w = WSL2[i + 1].Width; int s1p5h = WSL2[i + 1].Height;
                                            Rectangle s017r1 = new Rectangle(s1p5x, s1p5y, s1p5w, s1p5h);
                                            Rectangle s017f1;
                                            s017f1 = new Rectangle(s017r1.X - 1, s017r1.Y - 1, s017r1.Width, s017r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img22, s017r1);
                                                graphic.DrawImage(img22, s017f1);
                                            }
                                            else
                                            {
                                                // Relay 6 ends at (−355, 50): WSL2[6] at (−750, −70)
                                                // plus 395 and 120.
                                                graphic.DrawImage(img23, s017r1);
                                                graphic.DrawImage(img23, s017f1);
                                            }

                                            break;

                                        //Fill Alarm Tank A/B
                                        case "Fill Alarm Tank A":
                                        // Both function labels share one body. The body never
                                        // reads i or WSL2[i + 1], so any relay carrying either
                                        // function draws into the same WSL2[0] slot rather than
                                        // into its own relay slot.
                                        case "Fill Alarm Tank B":
                                            {
                                                // Either fill-alarm relay function draws a model
                                                // drawing in WSL2[0] = (−477, −75, 3300, 1665),
                                                // chosen by fillalrm[0], but only while relay 1 is
                                                // "Fill Alarm Common" and relay 2 is "Tank A
                                                // High-High-Volume status". Relay 3 being "Tank B
                                                // High-High-Volume status" picks the two-tank
                                                // drawing where the case has one. Unlisted model
                                                // strings draw nothing.
                                                switch (fillalrm[0])
                                                {
                                                    // Each case lists two model strings, and the drawing
                                                    // does not distinguish between the two members of a
                                                    // pair.
                                                    case "FA-AV-1D3":
                                                    case "FA-AV-2D3":
                                                        {

                                                            // Three nested tests. If relay 1 or relay 2 holds
                                                            // any other string, this model draws nothing, even
                                                            // though the relay's own function matched.
                                                            if (relayOuts[0] == "Fill Alarm Common")
                                                            {
                                                                if (relayOuts[1] == "Tank A High-High-Volume status")
                                                                {
                                                                    if (relayOuts[2] == "Tank B High-High-Volume status")
                                                                    {
                                                                        // With relay 3 set, img6 fills WSL2[0] unchanged;
                                                                        // otherwise img5 is drawn in the same place.
                                                                        int xfs1av1 = WSL2[0].X; int yfs1av1 = WSL2[0].Y; int wfs1av1 = WSL2[0].Width; int hfs1av1 = WSL2[0].Height;
                                                                        Rectangle s0FAAV1r1 = new Rectangle(xfs1av1, yfs1av1, wfs1av1, hfs1av1);
                                                                        Rectangle s0FAAV1f1 = new Rectangle(s0FAAV1r1.X - 1, s0FAAV1r1.Y - 1, s0FAAV1r1.Width, s0FAAV1r1.Height);
                                                                        graphic.DrawImage(img6, s0FAAV1r1);
                                                                        graphic.DrawImage(img6, s0FAAV1f1);

                                                                    }
                                                                    else
                                                                    {
                                                                        int xfs1av1 = WSL2[0].X; int yfs1av1 = WSL2[0].Y; int wfs1av1 = WSL2[0].Width; int hfs1av1 = WSL2[0].Height;
                                                                        Rectangle s0FAAV1r1 = new Rectangle(xfs1av1, yfs1av1, wfs1av1, hfs1av1);
                                                                        Rectangle s0FAAV1f1 = new Rectangle(s0FAAV1r1.X - 1, s0FAAV1r1.Y - 1, s0FAAV1r1.Width, s0FAAV1r1.Height);
                                                                        graphic.DrawImage(img5, s0FAAV1r1);
                                                                        graphic.DrawImage(img5, s0FAAV1f1);

                                                                    }
                                                                }
                                                            }

                                                        }
                                                        break;

                                                    case "FA-AV-1RD3":
                                                    case "FA-AV-2RD3":
                                                        {

                                                            if (relayOuts[0] == "Fill Alarm Common")
                                                            {
                                                                if (relayOuts[1] == "Tank A High-High-Volume status")
                                                                {
                                                                    if (relayOuts[2] == "Tank B High-High-Volume status")
                                                                    {
                                                                        // With relay 3 set, img8 goes 89 left and 10 up to
                                                                        // (−566, −85); otherwise img7 goes to (−817, −95)
                                                                        // and is 20 taller.
                                                                        int xfs1av1 = WSL2[0].X - 89; int yfs1av1 = WSL2[0].Y - 10; int wfs1av1 = WSL2[0].Width; int hfs1av1 = WSL2[0].Height;
                                                                        Rectangle s0FAAV1r1 = new Rectangle(xfs1av1, yfs1av1, wfs1av1, hfs1av1);
                                                                        Rectangle s0FAAV1f1 = new Rectangle(s0FAAV1r1.X - 1, s0FAAV1r1.Y - 1, s0FAAV1r1.Width, s0FAAV1r1.Height);
                                                                        graphic.DrawImage(img8, s0FAAV1r1);
                                                                        graphic.DrawImage(img8, s0FAAV1f1);

                                                                    }
                                                                    else
                                                                    {
                                                                        // −817 = −477 − 340 and −95 = −75 − 20. The height
                                                                        // of 1685 comes from the 1665 + 20 added in the
                                                                        // constructor below, not here.
                                                                        int xfs1av1 = WSL2[0].X - 340; int yfs1av1 = WSL2[0].Y - 20; int wfs1av1 = WSL2[0].Width; int hfs1av1 = WSL2[0].Height;
                                                                        Rectangle s0FAAV1r1 = new Rectangle(xfs1av1, yfs1av1, wfs1av1, hfs1av1 + 20);
                                                                        Rectangle s0FAAV1f1 = new Rectangle(s0FAAV1r1.X - 1, s0FAAV1r1.Y - 1, s0FAAV1r1.Width, s0FAAV1r1.Height);
                                                                        graphic.DrawImage(img7, s0FAAV1r1);
                                                                        graphic.DrawImage(img7, s0FAAV1f1);

                                                                    }
                                                                }
                                                            }

                                                        }
                                                        break;

                                                    case "Model 2-xS-2-y-z":
                                                    case "Model 2-xS-3-y-z":
                                                        {

                                                            if (relayOuts[0] == "Fill Alarm Common")
                                                            {
                                                                if (relayOuts[1] == "Tank A High-High-Volume status")
                                                                {
                                                                    // These two model strings ignore relay 3: img9 at
                                                                    // (−102, 0, 3180, 1560).
                                                                    int xm2s2y1 = WSL2[0].X + 375; int ym2s2y1 = WSL2[0].Y + 75; int wm2s2y1 = WSL2[0].Width - 120; int hm2s2y1 = WSL2[0].Height - 105;
                                                                    Rectangle s0Mod2xs2y1 = new Rectangle(xm2s2y1, ym2s2y1, wm2s2y1, hm2s2y1);
                                                                    Rectangle s0Mod2xs2y1f = new Rectangle(s0Mod2xs2y1.X - 1, s0Mod2xs2y1.Y - 1, s0Mod2xs2y1.Width, s0Mod2xs2y1.Height);
                                                                    graphic.DrawImage(img9, s0Mod2xs2y1);
                                                                    graphic.DrawImage(img9, s0Mod2xs2y1f);
                                                                }
                                                            }

                                                        }
                                                        break;

                                                    case "Model 3-3-y":
                                                        {

                                                            if (relayOuts[0] == "Fill Alarm Common")
                                                            {
                                                                if (relayOuts[1] == "Tank A High-High-Volume status")
                                                                {
                                                                    // img10 at (−117, −225, 3180, 1710), also without
                                                                    // regard to relay 3.
                                                                    int xm2s3y1 = WSL2[0].X + 360; int ym2s3y1 = WSL2[0].Y - 150; int wm2s3y1 = WSL2[0].Width - 120; int hm2s3y1 = WSL2[0].Height + 45;
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(xm2s3y1, ym2s3y1, wm2s3y1, hm2s3y1);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    graphic.DrawImage(img10, s0Mod2xs3y1);
                                                                    graphic.DrawImage(img10, s0Mod2xs3y1f);
                                                                }
                                                            }

                                                        }
                                                        break;

                                                    case "FTA-DN":
                                                        {

                                                            if (relayOuts[0] == "Fill Alarm Common")
                                                            {
                                                                if (relayOuts[1] == "Tank A High-High-Volume status")
                                                                {
                                                                    // One rectangle, (−333, 126, 3090, 1305), for both
                                                                    // images; relay 3 picks img2 over img1.
                                                                    int xm2s3y1 = WSL2[0].X + 144; int ym2s3y1 = WSL2[0].Y + 201; int wm2s3y1 = WSL2[0].Width - 210; int hm2s3y1 = WSL2[0].Height - 360;
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(xm2s3y1, ym2s3y1, wm2s3y1, hm2s3y1);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    // The rectangle is built before the relay 3 test
                                                                    // because both images use it.
                                                                    if (relayOuts[2] == "Tank B High-High-Volume status")
                                                                    {
                                                                        graphic.DrawImage(img2, s0Mod2xs3y1);
                                                                        graphic.DrawImage(img2, s0Mod2xs3y1f);
                                                                    }
                                                                    else
                                                                    {
                                                                        graphic.DrawImage(img1, s0Mod2xs3y1);
                                                                        graphic.DrawImage(img1, s0Mod2xs3y1f);
                                                                    }
                                                                }
                                                            }

                                                        }
                                                        break;

                                                    case "Model 2-xS-4-y-z":
                                                        {

                                                            if (relayOuts[0] == "Fill Alarm Common")
                                                            {
                                                                if (relayOuts[1] == "Tank A High-High-Volume status")
                                                                {
                                                                    // img11 uses the same rectangle as img9, (−102, 0,
                                                                    // 3180, 1560).
                                                                    int xm2s3y1 = WSL2[0].X + 375; int ym2s3y1 = WSL2[0].Y + 75; int wm2s3y1 = WSL2[0].Width - 120; int hm2s3y1 = WSL2[0].Height - 105;
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(xm2s3y1, ym2s3y1, wm2s3y1, hm2s3y1);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    graphic.DrawImage(img11, s0Mod2xs3y1);
                                                                    graphic.DrawImage(img11, s0Mod2xs3y1f);
                                                                }
                                                            }

                                                        }
                                                        break;

                                                    case "Model 3-4-y":
                                                        {

                                                            if (relayOuts[0] == "Fill Alarm Common")
                                                            {
                                                                if (relayOuts[1] == "Tank A High-High-Volume status")
                                                                {
                                                                    // img12 uses the same rectangle as img10, (−117,
                                                                    // −225, 3180, 1710).
                                                                    int xm2s3y1 = WSL2[0].X + 360; int ym2s3y1 = WSL2[0].Y - 150; int wm2s3y1 = WSL2[0].Width - 120; int hm2s3y1 = WSL2[0].Height + 45;
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(xm2s3y1, ym2s3y1, wm2s3y1, hm2s3y1);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    graphic.DrawImage(img12, s0Mod2xs3y1);
                                                                    graphic.DrawImage(img12, s0Mod2xs3y1f);
                                                                }
                                                            }

                                                        }
                                                        break;

                                                    case "FTA-DY":
                                                        {

                                                            if (relayOuts[0] == "Fill Alarm Common")
                                                            {
                                                                if (relayOuts[1] == "Tank A High-High-Volume status")
                                                                {
                                                                    // Same rectangle as the case two above, (−333, 126,
                                                                    // 3090, 1305); relay 3 picks img4 over img3.
                                                                    int xm2s3y1 = WSL2[0].X + 144; int ym2s3y1 = WSL2[0].Y + 201; int wm2s3y1 = WSL2[0].Width - 210; int hm2s3y1 = WSL2[0].Height - 360;
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(xm2s3y1, ym2s3y1, wm2s3y1, hm2s3y1);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    if (relayOuts[2] == "Tank B High-High-Volume status")
                                                                    {
                                                                        graphic.DrawImage(img4, s0Mod2xs3y1);
                                                                        graphic.DrawImage(img4, s0Mod2xs3y1f);
                                                                    }
                                                                    else
                                                                    {
                                                                        graphic.DrawImage(img3, s0Mod2xs3y1);
                                                                        graphic.DrawImage(img3, s0Mod2xs3y1f);
                                                                    }
                                                                }
                                                            }

                                                        }
                                                        break;

                                                    default:

                                                        break;


                                                }


                                            }
                                            // Ends the fill-alarm tank case. Any model drawing
                                            // stays in WSL2[0], and the loop moves on to the next
                                            // relay.
                                            break;

                                        //Fill Alarm Common
                                        case "Fill Alarm Common":
                                            {
                                                // Reached when a relay's own function is "Fill Alarm
                                                // Common". It chooses among the same model drawings
                                                // as the fill-alarm tank case, but with its own
                                                // offsets, tests the relay-1 and relay-2 requirement
                                                // once up front, and keeps the relay-3 result in
                                                // tankBStatus.
                                                if (relayOuts[0] == "Fill Alarm Common" && relayOuts[1] == "Tank A High-High-Volume status")
                                                {
                                                    // Computed once for this relay. It is true only for
                                                    // an exact, case-sensitive match on relay 3's
                                                    // string.
                                                    bool tankBStatus = relayOuts[2] == "Tank B High-High-Volume status";
                                                    // As in the fill-alarm tank case, the body ignores
                                                    // i, so the model drawing lands in WSL2[0] whichever
                                                    // relay holds "Fill Alarm Common". Because the guard
                                                    // above requires relay 1 to hold it, relay 1's own
                                                    // pass always reaches this point when the guard
                                                    // passes.
                                                    switch (fillalrm[0])
                                                    {
                                                        case "FA-AV-1D3":
                                                        case "FA-AV-2D3":
                                                            {
                                                                if (tankBStatus)
                                                                {
                                                                    // Drawn at WSL2[0] itself, (−477, −75, 3300, 1665).
                                                                    Rectangle s0FAAV1r1 = new Rectangle(WSL2[0].X, WSL2[0].Y, WSL2[0].Width, WSL2[0].Height);
                                                                    Rectangle s0FAAV1f1 = new Rectangle(s0FAAV1r1.X - 1, s0FAAV1r1.Y - 1, s0FAAV1r1.Width, s0FAAV1r1.Height);
                                                                    graphic.DrawImage(img6, s0FAAV1r1);
                                                                    graphic.DrawImage(img6, s0FAAV1f1);
                                                                }
                                                                else
                                                                {
                                                                    // Without relay 3, img5 moves 75 right and 35 up
                                                                    // from WSL2[0], to (−402, −110).
                                                                    Rectangle s0FAAV1r1 = new Rectangle(WSL2[0].X + 75, WSL2[0].Y - 35, WSL2[0].Width, WSL2[0].Height);
                                                                    Rectangle s0FAAV1f1 = new Rectangle(s0FAAV1r1.X - 1, s0FAAV1r1.Y - 1, s0FAAV1r1.Width, s0FAAV1r1.Height);
                                                                    graphic.DrawImage(img5, s0FAAV1r1);
                                                                    graphic.DrawImage(img5, s0FAAV1f1);
                                                                }
                                                            }
                                                            break;

                                                        case "FA-AV-1RD3":
                                                        case "FA-AV-2RD3":
                                                            {
                                                                if (tankBStatus)
                                                                {
                                                                    // Same placements as in the fill-alarm tank case:
                                                                    // img8 at (−566, −85), or img7 at (−817, −95) and 20
                                                                    // taller.
                                                                    Rectangle s0FAAV1r1 = new Rectangle(WSL2[0].X - 89, WSL2[0].Y - 10, WSL2[0].Width, WSL2[0].Height);
                                                                    Rectangle s0FAAV1f1 = new Rectangle(s0FAAV1r1.X - 1, s0FAAV1r1.Y - 1, s0FAAV1r1.Width, s0FAAV1r1.Height);
                                                                    graphic.DrawImage(img8, s0FAAV1r1);
                                                                    graphic.DrawImage(img8, s0FAAV1f1);
                                                                }
                                                                else
                                                                {
                                                                    Rectangle s0FAAV1r1 = new Rectangle(WSL2[0].X - 340, WSL2[0].Y - 20, WSL2[0].Width, WSL2[0].Height + 20);
                                                                    Rectangle s0FAAV1f1 = new Rectangle(s0FAAV1r1.X - 1, s0FAAV1r1.Y - 1, s0FAAV1r1.Width, s0FAAV1r1.Height);
                                                                    graphic.DrawImage(img7, s0FAAV1r1);
                                                                    graphic.DrawImage(img7, s0FAAV1f1);
                                                                }
                                                            }
                                                            break;

                                                        case "Model 2-xS-2-y-z":
                                                        case "Model 2-xS-3-y-z":
                                                            {
                                                                // Same rectangle as in the fill-alarm tank case,
                                                                // (−102, 0, 3180, 1560), whatever relay 3 holds.
                                                                Rectangle s0Mod2xs2y1 = new Rectangle(WSL2[0].X + 375, WSL2[0].Y + 75, WSL2[0].Width - 120, WSL2[0].Height - 105);
                                                                Rectangle s0Mod2xs2y1f = new Rectangle(s0Mod2xs2y1.X - 1, s0Mod2xs2y1.Y - 1, s0Mod2xs2y1.Width, s0Mod2xs2y1.Height);
                                                                graphic.DrawImage(img9, s0Mod2xs2y1);
                                                                graphic.DrawImage(img9, s0Mod2xs2y1f);
                                                            }
                                                            break;

                                                        case "Model 3-3-y":
                                                            {
                                                                // The only model here whose position rather than
                                                                // image depends on relay 3: x is −117 with it and
                                                                // −217 without.
                                                                int xm2s3y1 = tankBStatus ? WSL2[0].X + 360 : WSL2[0].X + 260;
                                                                // In both positions the width is 3300 − 120 = 3180
                                                                // and the height 1665 + 45 = 1710.
                                                                Rectangle s0Mod2xs3y1 = new Rectangle(xm2s3y1, WSL2[0].Y - 150, WSL2[0].Width - 120, WSL2[0].Height + 45);
                                                                Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                graphic.DrawImage(img10, s0Mod2xs3y1);
                                                                graphic.DrawImage(img10, s0Mod2xs3y1f);
                                                            }
                                                            break;

                                                        case "FTA-DN":
                                                            {
                                                                if (tankBStatus)
                                                                {
                                                                    // With relay 3, img2 at (−333, 126, 3090, 1305);
                                                                    // without it, img1 moves to (−457, −125) at the same
                                                                    // size.
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(WSL2[0].X + 144, WSL2[0].Y + 201, WSL2[0].Width - 210, WSL2[0].Height - 360);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    graphic.DrawImage(img2, s0Mod2xs3y1);
                                                                    graphic.DrawImage(img2, s0Mod2xs3y1f);
                                                                }
                                                                else
                                                                {
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(WSL2[0].X + 20, WSL2[0].Y - 50, WSL2[0].Width - 210, WSL2[0].Height - 360);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    graphic.DrawImage(img1, s0Mod2xs3y1);
                                                                    graphic.DrawImage(img1, s0Mod2xs3y1f);
                                                                }
                                                            }
                                                            break;

                                                        case "Model 2-xS-4-y-z":
                                                            {
                                                                // Unlike the fill-alarm tank case, img11 is placed
                                                                // at (−567, −5, 3180, 1560).
                                                                Rectangle s0Mod2xs3y1 = new Rectangle(WSL2[0].X - 90, WSL2[0].Y + 70, WSL2[0].Width - 120, WSL2[0].Height - 105);
                                                                Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                graphic.DrawImage(img11, s0Mod2xs3y1);
                                                                graphic.DrawImage(img11, s0Mod2xs3y1f);
                                                            }
                                                            break;

                                                        case "Model 3-4-y":
                                                            {
                                                                // img12 goes to (−757, −205, 3180, 1710), again
                                                                // different from the fill-alarm tank case.
                                                                Rectangle s0Mod2xs3y1 = new Rectangle(WSL2[0].X - 280, WSL2[0].Y - 130, WSL2[0].Width - 120, WSL2[0].Height + 45);
                                                                Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                graphic.DrawImage(img12, s0Mod2xs3y1);
                                                                graphic.DrawImage(img12, s0Mod2xs3y1f);
                                                            }
                                                            break;

                                                        case "FTA-DY":
                                                            {
                                                                if (tankBStatus)
                                                                {
                                                                    // With relay 3, img4 is drawn much larger than
                                                                    // anywhere else: (−1247, −515, 4500, 2665).
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(WSL2[0].X - 770, WSL2[0].Y - 440, WSL2[0].Width + 1200, WSL2[0].Height + 1000);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    graphic.DrawImage(img4, s0Mod2xs3y1);
                                                                    graphic.DrawImage(img4, s0Mod2xs3y1f);
                                                                }
                                                                else
                                                                {
                                                                    // Without relay 3, img3 goes to (−597, 126, 3090,
                                                                    // 1305).
                                                                    Rectangle s0Mod2xs3y1 = new Rectangle(WSL2[0].X - 120, WSL2[0].Y + 201, WSL2[0].Width - 210, WSL2[0].Height - 360);
                                                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                                                    graphic.DrawImage(img3, s0Mod2xs3y1);
                                                                    graphic.DrawImage(img3, s0Mod2xs3y1f);
                                                                }
                                                            }
                                                            break;

                                                        default:
                                                            break;
                                                    }
                                                }
                                            }
                                            // Ends the "Fill Alarm Common" case. This function
                                            // never draws anything into its own relay slot WSL2[i
                                            // + 1], only the model drawing in WSL2[0].
                                            break;

                                        case "Theft Alarm Tank A":
                                            // 370 left and 1500 narrower: relay 1 gives (−1140,
                                            // −810, 6500, 3200). Relays 5–6 draw img35 moved 10
                                            // right and 70 down.
                                            int s11p1x = WSL2[i + 1].X - 370; int s11p1y = WSL2[i + 1].Y; int s11p1w = WSL2[i + 1].Width - 1500; int s11p1h = WSL2[i + 1].Height;
                                            Rectangle s11r1 = new Rectangle(s11p1x, s11p1y, s11p1w, s11p1h);
                                            Rectangle s11f1;
                                            s11f1 = new Rectangle(s11r1.X - 1, s11r1.Y - 1, s11r1.Width, s11r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img34, s11r1);
                                                graphic.DrawImage(img34, s11f1);
                                            }
                                            else
                                            {
                                                // Relay 5, with WSL2[5] = (−750, −300, 7900, 3100),
                                                // ends at (−1110, −230, 6400, 3100).
                                                s11r1.X = s11r1.X + 10; s11r1.Y = s11r1.Y + 70;
                                                s11f1.X = s11f1.X + 10; s11f1.Y = s11f1.Y + 70;
                                                graphic.DrawImage(img35, s11r1);
                                                graphic.DrawImage(img35, s11f1);
                                            }

                                            break;

                                        case "Theft Alarm Tank B":
                                            // 520 right and 30 down, (−250, −780, 6500, 3200) for
                                            // relay 1; relays 5–6 draw img38 moved 5 left and 65
                                            // down.
                                            int s11p1x1 = WSL2[i + 1].X + 520; int s11p1y1 = WSL2[i + 1].Y + 30; int s11p1w1 = WSL2[i + 1].Width - 1500; int s11p1h1 = WSL2[i + 1].Height;
                                            Rectangle s111r1 = new Rectangle(s11p1x1, s11p1y1, s11p1w1, s11p1h1);
                                            Rectangle s111f1;
                                            s111f1 = new Rectangle(s111r1.X - 1, s111r1.Y - 1, s111r1.Width, s111r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img37, s111r1);
                                                graphic.DrawImage(img37, s111f1);
                                            }
                                            else
                                            {
                                                // Relay 6, with WSL2[6] = (−750, −70, 7900, 3100),
                                                // gives (−230, −40, 6400, 3100) before this shift
                                                // and (−235, 25) after it.
                                                s111r1.X = s111r1.X - 5; s111r1.Y = s111r1.Y + 65;
                                                s111f1.X = s111f1.X - 5; s111f1.Y = s111f1.Y + 65;
                                                graphic.DrawImage(img38, s111r1);
                                                graphic.DrawImage(img38, s111f1);
                                            }

                                            break;

                                        case "Tank A High-High-Volume Alarm":
                                            // 1460 left, 100 down and 500 narrower: (−2230, −710,
                                            // 7500, 3200) for relay 1; relays 5–6 draw img41 moved
                                            // 10 right and 10 up.
                                            int s11p1x2 = WSL2[i + 1].X - 1460; int s11p1y2 = WSL2[i + 1].Y + 100; int s11p1w2 = WSL2[i + 1].Width - 500; int s11p1h2 = WSL2[i + 1].Height;
                                            Rectangle s112r1 = new Rectangle(s11p1x2, s11p1y2, s11p1w2, s11p1h2);
                                            Rectangle s112f1;
                                            s112f1 = new Rectangle(s112r1.X - 1, s112r1.Y - 1, s112r1.Width, s112r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img40, s112r1);
                                                graphic.DrawImage(img40, s112f1);
                                            }
                                            else
                                            {
                                                // Relay 5 ends at (−2200, −210, 7400, 3100).
                                                s112r1.X = s112r1.X + 10; s112r1.Y = s112r1.Y - 10;
                                                s112f1.X = s112f1.X + 10; s112f1.Y = s112f1.Y - 10;
                                                graphic.DrawImage(img41, s112r1);
                                                graphic.DrawImage(img41, s112f1);
                                            }

                                            break;

                                        case "Tank B High-High-Volume Alarm":
                                            // 1160 left and 75 down, (−1930, −735, 7500, 3200) for
                                            // relay 1; relays 5–6 draw img44 moved 12 right and 10
                                            // up.
                                            int s11p1x3 = WSL2[i + 1].X - 1160; int s11p1y3 = WSL2[i + 1].Y + 75; int s11p1w3 = WSL2[i + 1].Width - 500; int s11p1h3 = WSL2[i + 1].Height;
                                            Rectangle s113r1 = new Rectangle(s11p1x3, s11p1y3, s11p1w3, s11p1h3);
                                            Rectangle s113f1;
                                            s113f1 = new Rectangle(s113r1.X - 1, s113r1.Y - 1, s113r1.Width, s113r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img43, s113r1);
                                                graphic.DrawImage(img43, s113f1);
                                            }
                                            else
                                            {
                                                // Relay 6 ends at (−1898, −5): −750 − 1160 + 12
                                                // across and −70 + 75 − 10 down.
                                                s113r1.X = s113r1.X + 12; s113r1.Y = s113r1.Y - 10;
                                                s113f1.X = s113f1.X + 12; s113f1.Y = s113f1.Y - 10;
                                                graphic.DrawImage(img44, s113r1);
                                                graphic.DrawImage(img44, s113f1);
                                            }

                                            break;

                                        case "Tank A High-Volume Alarm":
                                            // Width −1450 and height −200; relay 1 gives (−320,
                                            // −1030, 6550, 3000).
                                            int s11p1x4 = WSL2[i + 1].X + 450; int s11p1y4 = WSL2[i + 1].Y - 220; int s11p1w4 = WSL2[i + 1].Width - 1450; int s11p1h4 = WSL2[i + 1].Height - 200;
                                            Rectangle s114r1 = new Rectangle(s11p1x4, s11p1y4, s11p1w4, s11p1h4);
                                            Rectangle s114f1;
                                            s114f1 = new Rectangle(s114r1.X - 1, s114r1.Y - 1, s114r1.Width, s114r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img46, s114r1);
                                                graphic.DrawImage(img46, s114f1);
                                            }
                                            else
                                            {
                                                // Only Y moves, 20 up,
                                                // for the relay 5–6 image.
                                                s114r1.Y = s114r1.Y - 20;
                                                s114f1.Y = s114f1.Y - 20;
                                                graphic.DrawImage(img47, s114r1);
                                                graphic.DrawImage(img47, s114f1);
                                            }

                                            break;

                                        case "Tank B High-Volume Alarm":
                                            // Relay 1 gives (150, −310, 7000, 2900); relays 5–6
                                            // draw img50 moved 40 up.
                                            int s11p1x5 = WSL2[i + 1].X + 920; int s11p1y5 = WSL2[i + 1].Y + 500; int s11p1w5 = WSL2[i + 1].Width - 1000; int s11p1h5 = WSL2[i + 1].Height - 300;
                                            Rectangle s115r1 = new Rectangle(s11p1x5, s11p1y5, s11p1w5, s11p1h5);
                                            Rectangle s115f1;
                                            s115f1 = new Rectangle(s115r1.X - 1, s115r1.Y - 1, s115r1.Width, s115r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img49, s115r1);
                                                graphic.DrawImage(img49, s115f1);
                                            }
                                            else
                                            {
                                                // Relay 6 ends at (170, 390, 6900, 2800).
                                                s115r1.Y = s115r1.Y - 40;
                                                s115f1.Y = s115f1.Y - 40;
                                                graphic.DrawImage(img50, s115r1);
                                                graphic.DrawImage(img50, s115f1);
                                            }

                                            break;

                                        case "Tank A Low-Volume Alarm":
                                            // Width −2200 and height −300; relay 1 gives (410,
                                            // −250, 5800, 2900). Relays 5–6 draw img53 moved 15
                                            // left and 35 up.
                                            int s11p1x21 = WSL2[i + 1].X + 1180; int s11p1y21 = WSL2[i + 1].Y + 560; int s11p1w21 = WSL2[i + 1].Width - 2200; int s11p1h21 = WSL2[i + 1].Height - 300;
                                            Rectangle s118r1 = new Rectangle(s11p1x21, s11p1y21, s11p1w21, s11p1h21);
                                            Rectangle s118f1;
                                            s118f1 = new Rectangle(s118r1.X - 1, s118r1.Y - 1, s118r1.Width, s118r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img52, s118r1);
                                                graphic.DrawImage(img52, s118f1);
                                            }
                                            else
                                            {
                                                // Relay 5 ends at (415, 225, 5700, 2800).
                                                s118r1.X = s118r1.X - 15; s118r1.Y = s118r1.Y - 35;
                                                s118f1.X = s118f1.X - 15; s118f1.Y = s118f1.Y - 35;
                                                graphic.DrawImage(img53, s118r1);
                                                graphic.DrawImage(img53, s118f1);
                                            }

                                            break;

                                        case "Tank B Low-Volume Alarm":
                                            // Relay 1 gives (340, −310, 5800, 2900); relays 5–6
                                            // use the same 15-left, 35-up shift as Tank A.
                                            int s11p1x22 = WSL2[i + 1].X + 1110; int s11p1y22 = WSL2[i + 1].Y + 500; int s11p1w22 = WSL2[i + 1].Width - 2200; int s11p1h22 = WSL2[i + 1].Height - 300;
                                            Rectangle s119r1 = new Rectangle(s11p1x22, s11p1y22, s11p1w22, s11p1h22);
                                            Rectangle s119f1;
                                            s119f1 = new Rectangle(s119r1.X - 1, s119r1.Y - 1, s119r1.Width, s119r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img55, s119r1);
                                                graphic.DrawImage(img55, s119f1);
                                            }
                                            else
                                            {
                                                // Relay 6 ends at (345, 395): −750 + 1110 − 15
                                                // across and −70 + 500 − 35 down.
                                                s119r1.X = s119r1.X - 15; s119r1.Y = s119r1.Y - 35;
                                                s119f1.X = s119f1.X - 15; s119f1.Y = s119f1.Y - 35;
                                                graphic.DrawImage(img56, s119r1);
                                                graphic.DrawImage(img56, s119f1);
                                            }

                                            break;

                                        case "Common Low-Volume Alarm":
                                            // Relay 1 gives (220, −370, 5800, 2900); relays 5–6
                                            // draw img59 moved 15 left and 30 up.
                                            int s11p1x6 = WSL2[i + 1].X + 990; int s11p1y6 = WSL2[i + 1].Y + 440; int s11p1w6 = WSL2[i + 1].Width - 2200; int s11p1h6 = WSL2[i + 1].Height - 300;
                                            Rectangle s126r1 = new Rectangle(s11p1x6, s11p1y6, s11p1w6, s11p1h6);
                                            Rectangle s126f1;
                                            s126f1 = new Rectangle(s126r1.X - 1, s126r1.Y - 1, s126r1.Width, s126r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img58, s126r1);
                                                graphic.DrawImage(img58, s126f1);
                                            }
                                            else
                                            {
                                                // Relay 5 ends at (225, 110): −750 + 990 − 15 across
                                                // and −300 + 440 − 30 down.
                                                s126r1.X = s126r1.X - 15; s126r1.Y = s126r1.Y - 30;
                                                s126f1.X = s126f1.X - 15; s126f1.Y = s126f1.Y - 30;
                                                graphic.DrawImage(img59, s126r1);
                                                graphic.DrawImage(img59, s126f1);
                                            }

                                            break;

                                        case "Tank A Low-Low-Volume Alarm":
                                            // Built inline from the slot: relay 1 gives (385,
                                            // −400, 5800, 2900); relays 5–6 draw img62 moved 15
                                            // left and 30 up.
                                            Rectangle s116r1 = new Rectangle((WSL2[i + 1].X + 1155), (WSL2[i + 1].Y + 410), (WSL2[i + 1].Width - 2200), (WSL2[i + 1].Height - 300));
                                            Rectangle s116f1;
                                            s116f1 = new Rectangle(s116r1.X - 1, s116r1.Y - 1, s116r1.Width, s116r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img61, s116r1);
                                                graphic.DrawImage(img61, s116f1);
                                            }
                                            else
                                            {
                                                // Relay 6 ends at (390, 310, 5700, 2800).
                                                s116r1.X = s116r1.X - 15; s116r1.Y = s116r1.Y - 30;
                                                s116f1.X = s116f1.X - 15; s116f1.Y = s116f1.Y - 30;
                                                graphic.DrawImage(img62, s116r1);
                                                graphic.DrawImage(img62, s116f1);
                                            }

                                            break;

                                        case "Tank B Low-Low-Volume Alarm":
                                            // Relay 1 gives (410, −470, 5800, 2900), with the same
                                            // relay 5–6 shift as Tank A.
                                            int s11p1x7 = WSL2[i + 1].X + 1180; int s11p1y7 = WSL2[i + 1].Y + 340; int s11p1w7 = WSL2[i + 1].Width - 2200; int s11p1h7 = WSL2[i + 1].Height - 300;
                                            Rectangle s117r1 = new Rectangle(s11p1x7, s11p1y7, s11p1w7, s11p1h7);
                                            Rectangle s117f1;
                                            s117f1 = new Rectangle(s117r1.X - 1, s117r1.Y - 1, s117r1.Width, s117r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img64, s117r1);
                                                graphic.DrawImage(img64, s117f1);
                                            }
                                            else
                                            {
                                                // Relay 5 ends at (415, 10): −750 + 1180 − 15 across
                                                // and −300 + 340 − 30 down.
                                                s117r1.X = s117r1.X - 15; s117r1.Y = s117r1.Y - 30;
                                                s117f1.X = s117f1.X - 15; s117f1.Y = s117f1.Y - 30;
                                                graphic.DrawImage(img65, s117r1);
                                                graphic.DrawImage(img65, s117f1);
                                            }

                                            break;
                                        case "Common Low-Low Alarm":
                                            // Width −3000 and height −900; relay 1 gives (330,
                                            // −310, 5000, 2300). Relays 5–6 draw img68 moved 10
                                            // left and 35 down.
                                            int s11p1x8 = WSL2[i + 1].X + 1100; int s11p1y8 = WSL2[i + 1].Y + 500; int s11p1w8 = WSL2[i + 1].Width - 3000; int s11p1h8 = WSL2[i + 1].Height - 900;
                                            Rectangle s120r1 = new Rectangle(s11p1x8, s11p1y8, s11p1w8, s11p1h8);
                                            Rectangle s120f1;
                                            s120f1 = new Rectangle(s120r1.X - 1, s120r1.Y - 1, s120r1.Width, s120r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img67, s120r1);
                                                graphic.DrawImage(img67, s120f1);
                                            }
                                            else
                                            {
                                                // Unlike most functions, this one moves down for
                                                // relays 5–6. Relay 6 ends at (340, 465, 4900,
                                                // 2200).
                                                s120r1.X = s120r1.X - 10; s120r1.Y = s120r1.Y + 35;
                                                s120f1.X = s120f1.X - 10; s120f1.Y = s120f1.Y + 35;
                                                graphic.DrawImage(img68, s120r1);
                                                graphic.DrawImage(img68, s120f1);
                                            }

                                            break;

                                        case "Tank A High-High-Volume status":

                                            // Relay 1 would give (−100, −310, 5000, 2300); the
                                            // relay 5–6 variant moves 35 down.
                                            int s11p1x9 = WSL2[i + 1].X + 670; int s11p1y9 = WSL2[i + 1].Y + 500; int s11p1w9 = WSL2[i + 1].Width - 3000; int s11p1h9 = WSL2[i + 1].Height - 900;
                                            Rectangle s21r1 = new Rectangle(s11p1x9, s11p1y9, s11p1w9, s11p1h9);
                                            Rectangle s21f1;
                                            s21f1 = new Rectangle(s21r1.X - 1, s21r1.Y - 1, s21r1.Width, s21r1.Height);
                                            // On relays 1–4 this graphic is drawn only while relay
                                            // 1 is not "Fill Alarm Common"; for example, relay 1 =
                                            // "Fill Alarm Common" with relay 2 = this function
                                            // draws nothing here. Relays 5–6 always draw img71.
                                            if (i < 4 && GlobalVariables.D3Upgrade == false && relayOuts[0] != "Fill Alarm Common")
                                            {
                                                graphic.DrawImage(img70, s21r1);
                                                graphic.DrawImage(img70, s21f1);
                                            }
                                            else if (i >= 4)
                                            {
                                                // Relay 5 ends at (−80, 235, 4900, 2200).
                                                s21r1.Y = s21r1.Y + 35;
                                                s21f1.Y = s21f1.Y + 35;
                                                graphic.DrawImage(img71, s21r1);
                                                graphic.DrawImage(img71, s21f1);
                                            }

                                            break;

                                        case "Tank B High-High-Volume status":
                                            // Relay 1 would give (−1920, −310, 5500, 2300); relays
                                            // 5–6 draw img74 moved 20 right and 35 down.
                                            int s11p1x10 = WSL2[i + 1].X - 1150; int s11p1y10 = WSL2[i + 1].Y + 500; int s11p1w10 = WSL2[i + 1].Width - 2500; int s11p1h10 = WSL2[i + 1].Height - 900;
                                            Rectangle s22r1 = new Rectangle(s11p1x10, s11p1y10, s11p1w10, s11p1h10);
                                            Rectangle s22f1;
                                            s22f1 = new Rectangle(s22r1.X - 1, s22r1.Y - 1, s22r1.Width, s22r1.Height);
                                            // Same rule as Tank A: relays 1–4 skip the graphic
                                            // while relay 1 is "Fill Alarm Common".
                                            if (i < 4 && relayOuts[0] != "Fill Alarm Common" && GlobalVariables.D3Upgrade == false)
                                            {
                                                graphic.DrawImage(img73, s22r1);
                                                graphic.DrawImage(img73, s22f1);
                                            }
                                            else if (i >= 4)
                                            {
                                                // Relay 6 ends at (−1880, 465, 5400, 2200).
                                                s22r1.X = s22r1.X + 20; s22r1.Y = s22r1.Y + 35;
                                                s22f1.X = s22f1.X + 20; s22f1.Y = s22f1.Y + 35;
                                                graphic.DrawImage(img74, s22r1);
                                                graphic.DrawImage(img74, s22f1);
                                            }

                                            break;

                                        case "Tank A High-Volume status":
                                            // Relay 1 gives (95, −440, 5500, 2300).
                                            int s11p1x11 = WSL2[i + 1].X + 865; int s11p1y11 = WSL2[i + 1].Y + 370; int s11p1w11 = WSL2[i + 1].Width - 2500; int s11p1h11 = WSL2[i + 1].Height - 900;
                                            Rectangle s23r1 = new Rectangle(s11p1x11, s11p1y11, s11p1w11, s11p1h11);
                                            Rectangle s23f1;
                                            s23f1 = new Rectangle(s23r1.X - 1, s23r1.Y - 1, s23r1.Width, s23r1.Height);
                                            if (i < 4)
                                            {

                                                graphic.DrawImage(img76, s23r1);
                                                graphic.DrawImage(img76, s23f1);
                                            }
                                            else
                                            {
                                                // The relay 5–6 variant first shrinks by 100 in
                                                // height, then moves 10 left and 25 down.
                                                s23r1.Height = s23r1.Height - 100; s23f1.Height = s23f1.Height - 100;
                                                // Relay 5 ends at (105, 95, 5400, 2100): −750 + 865
                                                // − 10 across, −300 + 370 + 25 down, and 3100 − 900
                                                // − 100 tall.
                                                s23r1.X = s23r1.X - 10; s23r1.Y = s23r1.Y + 25;
                                                s23f1.X = s23f1.X - 10; s23f1.Y = s23f1.Y + 25;
                                                graphic.DrawImage(img77, s23r1);
                                                graphic.DrawImage(img77, s23f1);
                                            }

                                            break;

                                        case "Tank B High-Volume status":
                                            // Relay 1 gives (130, −350, 5500, 2300); relays 5–6
                                            // draw img80 moved 15 left and 40 up.
                                            int s11p1x12 = WSL2[i + 1].X + 900; int s11p1y12 = WSL2[i + 1].Y + 460; int s11p1w12 = WSL2[i + 1].Width - 2500; int s11p1h12 = WSL2[i + 1].Height - 900;
                                            Rectangle s24r1 = new Rectangle(s11p1x12, s11p1y12, s11p1w12, s11p1h12);
                                            Rectangle s24f1;
                                            s24f1 = new Rectangle(s24r1.X - 1, s24r1.Y - 1, s24r1.Width, s24r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img79, s24r1);
                                                graphic.DrawImage(img79, s24f1);
                                            }
                                            else
                                            {
                                                // Relay 6 ends at (135, 350): −750 + 900 − 15 across
                                                // and −70 + 460 − 40 down.
                                                s24r1.X = s24r1.X - 15; s24r1.Y = s24r1.Y - 40;
                                                s24f1.X = s24f1.X - 15; s24f1.Y = s24f1.Y - 40;
                                                graphic.DrawImage(img80, s24r1);
                                                graphic.DrawImage(img80, s24f1);
                                            }

                                            break;

                                        case "Tank A Low-Volume status":
                                            // Width −3500 and height −900; relay 1 gives (380,
                                            // −300, 4500, 2300).
                                            int s11p1x13 = WSL2[i + 1].X + 1150; int s11p1y13 = WSL2[i + 1].Y + 510; int s11p1w13 = WSL2[i + 1].Width - 3500; int s11p1h13 = WSL2[i + 1].Height - 900;
                                            Rectangle s25r1 = new Rectangle(s11p1x13, s11p1y13, s11p1w13, s11p1h13);
                                            Rectangle s25f1;
                                            s25f1 = new Rectangle(s25r1.X - 1, s25r1.Y - 1, s25r1.Width, s25r1.Height);
                                            // Relays 1–4 also require D3Upgrade false, which the
                                            // loop guard already ensures; relays 5–6 draw img83
                                            // moved 15 left and 40 up.
                                            if (i < 4 && GlobalVariables.D3Upgrade == false)
                                            {
                                                graphic.DrawImage(img82, s25r1);
                                                graphic.DrawImage(img82, s25f1);
                                            }
                                            else if (i >= 4)
                                            {
                                                // Relay 5 ends at (385, 170, 4400, 2200).
                                                s25r1.X = s25r1.X - 15; s25r1.Y = s25r1.Y - 40;
                                                s25f1.X = s25f1.X - 15; s25f1.Y = s25f1.Y - 40;
                                                graphic.DrawImage(img83, s25r1);
                                                graphic.DrawImage(img83, s25f1);
                                            }

                                            break;

                                        case "Tank B Low-Volume status":
                                            // Relay 1 gives (385, −330, 4500, 2300), with the same
                                            // split and shift as Tank A.
                                            int s11p1x14 = WSL2[i + 1].X + 1155; int s11p1y14 = WSL2[i + 1].Y + 480; int s11p1w14 = WSL2[i + 1].Width - 3500; int s11p1h14 = WSL2[i + 1].Height - 900;
                                            Rectangle s26r1 = new Rectangle(s11p1x14, s11p1y14, s11p1w14, s11p1h14);
                                            Rectangle s26f1;
                                            s26f1 = new Rectangle(s26r1.X - 1, s26r1.Y - 1, s26r1.Width, s26r1.Height);
                                            if (i < 4 && GlobalVariables.D3Upgrade == false)
                                            {
                                                graphic.DrawImage(img85, s26r1);
                                                graphic.DrawImage(img85, s26f1);
                                            }
                                            else if (i >= 4)
                                            {
                                                // Relay 6 ends at (390, 370): −750 + 1155 − 15
                                                // across and −70 + 480 − 40 down.
                                                s26r1.X = s26r1.X - 15; s26r1.Y = s26r1.Y - 40;
                                                s26f1.X = s26f1.X - 15; s26f1.Y = s26f1.Y - 40;
                                                graphic.DrawImage(img86, s26r1);
                                                graphic.DrawImage(img86, s26f1);
                                            }

                                            break;

                                        case "Tank A Low-Low-Volume status":
                                            // Relay 1 gives (395, −370, 4500, 2300); relays 5–6
                                            // draw img89 moved 15 left and 25 down.
                                            int s11p1x15 = WSL2[i + 1].X + 1165; int s11p1y15 = WSL2[i + 1].Y + 440; int s11p1w15 = WSL2[i + 1].Width - 3500; int s11p1h15 = WSL2[i + 1].Height - 900;
                                            Rectangle s27r1 = new Rectangle(s11p1x15, s11p1y15, s11p1w15, s11p1h15);
                                            Rectangle s27f1;
                                            s27f1 = new Rectangle(s27r1.X - 1, s27r1.Y - 1, s27r1.Width, s27r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img88, s27r1);
                                                graphic.DrawImage(img88, s27f1);
                                            }
                                            else
                                            {
                                                // This function moves down for relays 5–6. Relay 5
                                                // ends at (400, 165).
                                                s27r1.X = s27r1.X - 15; s27r1.Y = s27r1.Y + 25;
                                                s27f1.X = s27f1.X - 15; s27f1.Y = s27f1.Y + 25;
                                                graphic.DrawImage(img89, s27r1);
                                                graphic.DrawImage(img89, s27f1);
                                            }

                                            break;

                                        case "Tank B Low-Low-Volume status":
                                            // Relay 1 gives (400, −345, 4500, 2300); relays 5–6
                                            // draw img92 moved 5 left and 25 up.
                                            int s11p1x16 = WSL2[i + 1].X + 1170; int s11p1y16 = WSL2[i + 1].Y + 465; int s11p1w16 = WSL2[i + 1].Width - 3500; int s11p1h16 = WSL2[i + 1].Height - 900;
                                            Rectangle s28r1 = new Rectangle(s11p1x16, s11p1y16, s11p1w16, s11p1h16);
                                            Rectangle s28f1;
                                            s28f1 = new Rectangle(s28r1.X - 1, s28r1.Y - 1, s28r1.Width, s28r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img91, s28r1);
                                                graphic.DrawImage(img91, s28f1);
                                            }
                                            else
                                            {
                                                // Relay 6 ends at (415, 370): −750 + 1170 − 5 across
                                                // and −70 + 465 − 25 down.
                                                s28r1.X = s28r1.X - 5; s28r1.Y = s28r1.Y - 25;
                                                s28f1.X = s28f1.X - 5; s28f1.Y = s28f1.Y - 25;
                                                graphic.DrawImage(img92, s28r1);
                                                graphic.DrawImage(img92, s28f1);
                                            }

                                            break;

                                        case "Tank A Fill Valve/Pump":
                                            // Relay 1 gives (370, −170, 4500, 2300); relays 5–6
                                            // draw img95 moved 25 left and 50 up.
                                            int s11p1x17 = WSL2[i + 1].X + 1140; int s11p1y17 = WSL2[i + 1].Y + 640; int s11p1w17 = WSL2[i + 1].Width - 3500; int s11p1h17 = WSL2[i + 1].Height - 900;
                                            Rectangle s29r1 = new Rectangle(s11p1x17, s11p1y17, s11p1w17, s11p1h17);
                                            Rectangle s29f1;
                                            s29f1 = new Rectangle(s29r1.X - 1, s29r1.Y - 1, s29r1.Width, s29r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img94, s29r1);
                                                graphic.DrawImage(img94, s29f1);
                                            }
                                            else
                                            {
                                                // Relay 5 ends at (365, 290): −750 + 1140 − 25
                                                // across and −300 + 640 − 50 down.
                                                s29r1.X = s29r1.X - 25; s29r1.Y = s29r1.Y - 50;
                                                s29f1.X = s29f1.X - 25; s29f1.Y = s29f1.Y - 50;
                                                graphic.DrawImage(img95, s29r1);
                                                graphic.DrawImage(img95, s29f1);
                                            }

                                            break;

                                        case "Tank B Fill Valve/Pump":
                                            // Relay 1 gives (335, −285, 4500, 2300); relays 5–6
                                            // draw img98 moved 15 left and 40 up.
                                            int s11p1x18 = WSL2[i + 1].X + 1105; int s11p1y18 = WSL2[i + 1].Y + 525; int s11p1w18 = WSL2[i + 1].Width - 3500; int s11p1h18 = WSL2[i + 1].Height - 900;
                                            Rectangle s30r1 = new Rectangle(s11p1x18, s11p1y18, s11p1w18, s11p1h18);
                                            Rectangle s30f1;
                                            s30f1 = new Rectangle(s30r1.X - 1, s30r1.Y - 1, s30r1.Width, s30r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img97, s30r1);
                                                graphic.DrawImage(img97, s30f1);
                                            }
                                            else
                                            {
                                                // Relay 6 ends at (340, 415): −750 + 1105 − 15
                                                // across and −70 + 525 − 40 down.
                                                s30r1.X = s30r1.X - 15; s30r1.Y = s30r1.Y - 40;
                                                s30f1.X = s30f1.X - 15; s30f1.Y = s30f1.Y - 40;
                                                graphic.DrawImage(img98, s30r1);
                                                graphic.DrawImage(img98, s30f1);
                                            }

                                            break;

                                        case "Tank A Drain Valve/Pump":
                                            // Relay 1 gives (380, −610, 4500, 2300); relays 5–6
                                            // draw img101 moved 15 left and 25 up.
                                            int s11p1x19 = WSL2[i + 1].X + 1150; int s11p1y19 = WSL2[i + 1].Y + 200; int s11p1w19 = WSL2[i + 1].Width - 3500; int s11p1h19 = WSL2[i + 1].Height - 900;
                                            Rectangle s31r1 = new Rectangle(s11p1x19, s11p1y19, s11p1w19, s11p1h19);
                                            Rectangle s31f1;
                                            s31f1 = new Rectangle(s31r1.X - 1, s31r1.Y - 1, s31r1.Width, s31r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img100, s31r1);
                                                graphic.DrawImage(img100, s31f1);
                                            }
                                            else
                                            {
                                                // Relay 5 ends at (385, −125): −750 + 1150 − 15
                                                // across and −300 + 200 − 25 down.
                                                s31r1.X = s31r1.X - 15; s31r1.Y = s31r1.Y - 25;
                                                s31f1.X = s31f1.X - 15; s31f1.Y = s31f1.Y - 25;
                                                graphic.DrawImage(img101, s31r1);
                                                graphic.DrawImage(img101, s31f1);
                                            }

                                            break;

                                        case "Tank B Drain Valve/Pump":
                                            // Relay 1 gives (−400, −560, 4500, 2300).
                                            int s11p1x20 = WSL2[i + 1].X + 370; int s11p1y20 = WSL2[i + 1].Y + 250; int s11p1w20 = WSL2[i + 1].Width - 3500; int s11p1h20 = WSL2[i + 1].Height - 900;
                                            Rectangle s32r1 = new Rectangle(s11p1x20, s11p1y20, s11p1w20, s11p1h20);
                                            Rectangle s32f1;
                                            s32f1 = new Rectangle(s32r1.X - 1, s32r1.Y - 1, s32r1.Width, s32r1.Height);
                                            if (i < 4)
                                            {
                                                graphic.DrawImage(img103, s32r1);
                                                graphic.DrawImage(img103, s32f1);
                                            }
                                            else
                                            {
                                                // The relay 5–6 variant is 600 wider and moves 105
                                                // right and 180 up; for relay 5, WSL2[5] = (−750,
                                                // −300, 7900, 3100) gives (−380, −50, 4400, 2200),
                                                // which becomes (−275, −230, 5000, 2200).
                                                s32r1.Width = s32r1.Width + 600; s32f1.Width = s32f1.Width + 600;
                                                s32r1.X = s32r1.X + 105; s32r1.Y = s32r1.Y - 180;
                                                s32f1.X = s32f1.X + 105; s32f1.Y = s32f1.Y - 180;
                                                graphic.DrawImage(img104, s32r1);
                                                graphic.DrawImage(img104, s32f1);
                                            }

                                            break;

                                    }
                                }


                            }

                            // Drawn after the relays, so it paints over them where they overlap. A
                            // white 200 × 300 block at (100, 400) first covers that part of the
                            // page, then the D3 graphic is placed from WSL2[1].
                            if (GlobalVariables.D3Upgrade.Equals(true))
                            {
                                // This block is reached only when D3Upgrade is true. The relay
                                // loop draws nothing in that case, since its guard requires
                                // D3Upgrade to be false, so the D3 graphic and the relay graphics
                                // never share a page.
                                Rectangle trans = new Rectangle(100, 400, 200, 300);
                                SolidBrush whiteV = new System.Drawing.SolidBrush(Color.White);
                                graphic.FillRectangle(whiteV, trans);
                                whiteV.Dispose();

                                if (GlobalVariables.NumberOfTanks == 1)
                                {
                                    // One tank: (−860, −185, 4000, 2050) from WSL2[1] = (−770,
                                    // −810, 8000, 3200). Any other NumberOfTanks value takes the
                                    // two-tank branch.
                                    int xm2s3y1 = WSL2[1].X - 90; int ym2s3y1 = WSL2[1].Y + 625; int wm2s3y1 = WSL2[1].Width - 4000; int hm2s3y1 = WSL2[1].Height - 1150;
                                    Rectangle s0Mod2xs3y1 = new Rectangle(xm2s3y1, ym2s3y1, wm2s3y1, hm2s3y1);
                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                    graphic.DrawImage(img106, s0Mod2xs3y1);
                                    graphic.DrawImage(img106, s0Mod2xs3y1f);
                                }
                                else
                                {
                                    // Two tanks: (−1420, 70, 4500, 2100).
                                    int xm2s3y1 = WSL2[1].X - 650; int ym2s3y1 = WSL2[1].Y + 880; int wm2s3y1 = WSL2[1].Width - 3500; int hm2s3y1 = WSL2[1].Height - 1100;
                                    Rectangle s0Mod2xs3y1 = new Rectangle(xm2s3y1, ym2s3y1, wm2s3y1, hm2s3y1);
                                    Rectangle s0Mod2xs3y1f = new Rectangle(s0Mod2xs3y1.X - 1, s0Mod2xs3y1.Y - 1, s0Mod2xs3y1.Width, s0Mod2xs3y1.Height);
                                    graphic.DrawImage(img107, s0Mod2xs3y1);
                                    graphic.DrawImage(img107, s0Mod2xs3y1f);
                                }
                            }

                            // Fixed page positions, independent of any slot: img108 is always
                            // drawn at (185, 1965, 1800, 1300).
                            int wmx = 185; int wmy = 1965; int wmw = 1800; int wmh = 1300;
                            Rectangle msend = new Rectangle(wmx, wmy, wmw, wmh);
                            Rectangle msendf = new Rectangle(msend.X - 1, msend.Y - 1, msend.Width, msend.Height);

                            // img109's rectangle sits 365 lower, at (190, 2330, 1800, 1100), and
                            // is used only when the test below passes.
                            int wm2x = 190; int wm2y = 2330; int wm2w = 1800; int wm2h = 1100;
                            Rectangle msend2 = new Rectangle(wm2x, wm2y, wm2w, wm2h);
                            Rectangle msend2f = new Rectangle(msend2.X - 1, msend2.Y - 1, msend2.Width, msend2.Height);

                            // Drawn on every layout 1 page, whatever D3Upgrade, NumberOfTanks or
                            // the relay functions hold.
                            graphic.DrawImage(img108, msend);
                            graphic.DrawImage(img108, msendf);
                            // Four items read straight from SourceEnv; GetInt16Val(0) non-zero on
                            // any one of them is enough to draw img109.
                            var midnightPrint = SourceEnv.GetItem("eVsTANKMidnightPrint");
                            var deliveryPrint = SourceEnv.GetItem("eVsTANKPrintDelivery");
                            var alarmPrint = SourceEnv.GetItem("eVsTANKPrintAlarm");
                            var sundayPrint = SourceEnv.GetItem("eVsTANKPrintSunday");
                            // GetInt16Val(0) is read from each item in turn. The || operator stops
                            // at the first non-zero value, so the later items are not read once
                            // one is set.
                            if ((midnightPrint.GetInt16Val(0) != 0) || (deliveryPrint.GetInt16Val(0) != 0) || (alarmPrint.GetInt16Val(0) != 0) || (sundayPrint.GetInt16Val(0) != 0))
                            {
                                graphic.DrawImage(img109, msend2);
                                graphic.DrawImage(img109, msend2f);
                            }

                            //Key Information on Schematic

                            graphic.DrawLine(blackPen, 1750, 2000, 2000, 2000);
                            // Factory-wiring sample: a solid 250-pixel line from x 1750 to 2000 at
                            // y 2000, with its usual one-pixel shadow line.
                            graphic.DrawLine(blackPen, 1749, 1999, 1999, 1999);
                            // Legend text uses 20.25 points and the title 24.25, both smaller than
                            // the 30.25 used for channel labels.
                            float fontSize12 = 20.25F;
                            // All three legend labels start at x 2010, ten pixels right of where
                            // the samples end, and 20 above each sample's y.
                            Point FSel18 = new Point(2010, 1980);
                            DrawText(graphic, " = Factory Wiring", "Microsoft Sans Serif", fontSize12, FontStyle.Bold, Brushes.Black, FSel18);

                            // 120 VAC sample: three 62-pixel dashes with 31-pixel gaps (1750–1812,
                            // 1843–1905, 1936–1998) at y 2070.
                            graphic.DrawLine(blackPen, 1750, 2070, 1812, 2070);
                            graphic.DrawLine(blackPen, 1749, 2069, 1811, 2069);
                            graphic.DrawLine(blackPen, 1843, 2070, 1905, 2070);
                            graphic.DrawLine(blackPen, 1842, 2069, 1904, 2069);
                            graphic.DrawLine(blackPen, 1936, 2070, 1998, 2070);
                            graphic.DrawLine(blackPen, 1935, 2069, 1997, 2069);
                            float fontSize13 = 20.25F;
                            Point FSel19 = new Point(2010, 2050);
                            DrawText(graphic, " = Field Wiring 120VAC", "Microsoft Sans Serif", fontSize13, FontStyle.Bold, Brushes.Black, FSel19);

                            // Low-voltage sample at y 2140: long, short, short, long dashes of 83,
                            // 16, 16 and 83 pixels with gaps of 16, 16 and 20, ending at 2000 in
                            // line with the other samples.
                            graphic.DrawLine(blackPen, 1750, 2140, 1833, 2140);
                            graphic.DrawLine(blackPen, 1749, 2139, 1832, 2139);
                            graphic.DrawLine(blackPen, 1849, 2140, 1865, 2140);
                            graphic.DrawLine(blackPen, 1848, 2139, 1864, 2139);
                            graphic.DrawLine(blackPen, 1881, 2140, 1897, 2140);
                            graphic.DrawLine(blackPen, 1880, 2139, 1896, 2139);
                            graphic.DrawLine(blackPen, 1917, 2140, 2000, 2140);
                            graphic.DrawLine(blackPen, 1916, 2139, 1999, 2139);
                            float fontSize14 = 20.25F;
                            Point FSel20 = new Point(2010, 2120);
                            DrawText(graphic, " = Field Wiring LOW VOLTAGE", "Microsoft Sans Serif", fontSize14, FontStyle.Bold, Brushes.Black, FSel20);

                            // The key box spans x 1700–2450 and y 1900–2200 around the three
                            // samples; its title sits at y 1800, 100 above the box top.
                            Rectangle key = new Rectangle(1700, 1900, 750, 300);
                            graphic.DrawRectangle(blackPen, key);
                            float fontSize15 = 24.25F;
                            Point FSel21 = new Point(2010, 1800);
                            DrawText(graphic, "Key", "Microsoft Sans Serif", fontSize15, FontStyle.Bold, Brushes.Black, FSel21);

                            // Ends layout 1. Unlike layout 0, no second pass follows, and the page
                            // is saved exactly as drawn.
                            break;

                    }
                    // Disposed inside the using block after both layouts, so every DrawLine above
                    // has already used it.
                    blackPen.Dispose();
                }

                // Output goes to a subfolder of the roaming application-data folder;
                // CreateDirectory runs only when it is missing.
                string folderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // The subfolder name is fixed here, and OnDraw builds the same folder path on its
                // own, so the two must be changed together.
                string path = folderPath + "\\WelneRio";
                // Creating the folder here guarantees that pageBitmap.Save below has a folder to
                // write into on the first render.
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                string path1 = null;
                // Layout 0 writes its raw render to the a-file, which the block below then
                // rebuilds; every other value, valid or not, writes the layout 1 file.
                if (whichWireSchem == 0)
                {

                    // The a-file is an intermediate. OnDraw never reads it; only the rebuild below
                    // does.
                    path1 = folderPath + "\\WelneRio\\wischem0a.bmp";

                }
                else
                {
                    path1 = folderPath + "\\WelneRio\\wischem1.bmp";

                }

                // Writes the finished page as BMP, overwriting any earlier file. Writing
                // needs the file not to be held open, which OnDraw's using block ensures for the
                // copy it loads.
                pageBitmap.Save(path1, ImageFormat.Bmp);
                // Disposed right after saving. The rebuild below works from the saved file, not
                // from this bitmap.
                pageBitmap.Dispose();

                #region WirePrintScreen Drawing Background

                // Layout 0 carries no legend in its page. This block reads the saved bitmap
                // back, shrinks it onto a fresh page and adds the legend, producing the b-file
                // that OnDraw displays.
                if (whichWireSchem == 0)
                {
                    // The same path that layout 0 has just saved to, rebuilt from the folder path
                    // rather than reusing path1.
                    string path11 = folderPath + "\\WelneRio\\wischem0a.bmp";

                    // The b-file, overwritten on every layout 0 render and read by OnDraw for
                    // model 0.
                    string path2 = folderPath + "\\WelneRio\\wischem0b.bmp";

                    // Loads the a-file just written by pageBitmap.Save, so the save must come first.
                    Bitmap bmpFF = new Bitmap(path11);

                    // A fresh page of the same 2550 × 3300 size as the page drawn above.
                    Bitmap bmpFF1 = new Bitmap(width, height);

                    // A separate pen, since blackPen was already disposed inside the using block
                    // above.
                    Pen blackPen11 = new Pen(Color.Black); // Use to sketch the system

                    using (Graphics pageGraphics = Graphics.FromImage(bmpFF1))
                    {

                        // Fills the new page white before the reduced copy is drawn, so the strips
                        // left of x 250, right of x 2375 and below y 2750 come out white except
                        // for the legend.
                        pageGraphics.Clear(Color.White);


                        // Scaled to 5/6 with integer division and placed at x 250: a 2550 × 3300
                        // source becomes 2125 × 2750, spanning x 250–2375 and ending at y 2750,
                        // while the legend box below starts at y 2700.
                        pageGraphics.DrawImage(bmpFF, new Rectangle(250, 0, (bmpFF.Width * 5) / 6, (bmpFF.Height * 5) / 6));
                        float fontSizeFF = 20.25F;
                        // Every legend element is placed relative to this anchor, so moving it
                        // moves the whole key.
                        Point PointFF = new Point(1200, 2780);

                        // Solid sample from x 940 to 1190 at y 2800, 20 below the anchor, with its
                        // one-pixel shadow.
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 260), (PointFF.Y + 20), (PointFF.X - 10), (PointFF.Y + 20));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 261), (PointFF.Y + 19), (PointFF.X - 11), (PointFF.Y + 19));

                        DrawText(pageGraphics, " = Factory Wiring", "Microsoft Sans Serif", fontSizeFF, FontStyle.Bold, Brushes.Black, PointFF);

                        // Dashed sample at y 2870 with the same 62-pixel dashes and 31-pixel gaps
                        // as layout 1: 940–1002, 1033–1095, 1126–1188.
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 260), (PointFF.Y + 90), (PointFF.X - 198), (PointFF.Y + 90));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 261), (PointFF.Y + 89), (PointFF.X - 199), (PointFF.Y + 89));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 167), (PointFF.Y + 90), (PointFF.X - 105), (PointFF.Y + 90));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 168), (PointFF.Y + 89), (PointFF.X - 106), (PointFF.Y + 89));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 74), (PointFF.Y + 90), (PointFF.X - 12), (PointFF.Y + 90));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 75), (PointFF.Y + 89), (PointFF.X - 13), (PointFF.Y + 89));
                        float fontSizeFF1 = 20.25F;

                        // Each label sits 70 below the previous one (2780, 2850, 2920), matching
                        // samples at 2800, 2870 and 2940, so every label stays 20 above its
                        // sample.
                        Point PointFF1 = new Point((PointFF.X), (PointFF.Y + 70));

                        DrawText(pageGraphics, " = Field Wiring 120VAC", "Microsoft Sans Serif", fontSizeFF1, FontStyle.Bold, Brushes.Black, PointFF1);

                        // Long-short-short-long sample at y 2940: 940–1023, 1039–1055, 1071–1087,
                        // 1107–1190.
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 260), (PointFF.Y + 160), (PointFF.X - 177), (PointFF.Y + 160));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 261), (PointFF.Y + 159), (PointFF.X - 178), (PointFF.Y + 159));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 161), (PointFF.Y + 160), (PointFF.X - 145), (PointFF.Y + 160));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 162), (PointFF.Y + 159), (PointFF.X - 146), (PointFF.Y + 159));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 129), (PointFF.Y + 160), (PointFF.X - 113), (PointFF.Y + 160));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 130), (PointFF.Y + 159), (PointFF.X - 114), (PointFF.Y + 159));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 93), (PointFF.Y + 160), (PointFF.X - 10), (PointFF.Y + 160));
                        pageGraphics.DrawLine(blackPen11, (PointFF.X - 94), (PointFF.Y + 159), (PointFF.X - 11), (PointFF.Y + 159));
                        float fontSizeFF2 = 20.25F;
                        Point PointFF2 = new Point((PointFF.X), (PointFF.Y + 140));
                        DrawText(pageGraphics, " = Field Wiring LOW VOLTAGE", "Microsoft Sans Serif", fontSizeFF2, FontStyle.Bold, Brushes.Black, PointFF2);

                        // Box (890, 2700, 750, 300) ends at y 3000, inside the 3300-pixel page;
                        // the title goes at y 2600, again 100 above the box top.
                        Rectangle keyFF = new Rectangle((PointFF.X - 310), (PointFF.Y - 80), 750, 300);
                        pageGraphics.DrawRectangle(blackPen11, keyFF);
                        float fontSizeFF3 = 24.25F;

                        Point PointFF3 = new Point((PointFF.X), (PointFF.Y - 180));
                        DrawText(pageGraphics, "Key", "Microsoft Sans Serif", fontSizeFF3, FontStyle.Bold, Brushes.Black, PointFF3);

                        // Saved while pageGraphics is still open; this is the file OnDraw shows for
                        // layout 0.
                        bmpFF1.Save(path2, ImageFormat.Bmp);
                    }
                    // Released so the a-file is not held open when the next render saves it.
                    bmpFF.Dispose();
                    bmpFF1.Dispose();
                    blackPen11.Dispose();

                }

                #endregion

            }
        }

        /// <summary>
        /// Redraw handler: reads the layout number from the parent's Tag, re-renders through
        /// checkSource and setupWS if allowed, then always paints the saved bitmap for that layout.
        /// A null Tag throws NullReferenceException, and text that is not an Int16 number makes
        /// Convert.ToInt16 throw FormatException or OverflowException.
        /// </summary>
        protected override void OnDraw()
        {
            //Get the Model from the parent's tag
            Int16 model = System.Convert.ToInt16(Parent.Tag.ToString());
            // Must come before setupWS, because it decides through Draw whether setupWS renders at
            // all.
            checkSource();
            // The other layout's bitmap is not the one on disk, so a change of layout renders.
            if (model != lastmodel)
                Draw = true;
            // On the first paint lastmodel is −1, which neither layout 0 nor layout 1 equals, so
            // the first paint always renders. Only one layout is remembered, so switching back and
            // forth between 0 and 1 renders on every switch.
            lastmodel = model;
            // Renders and saves only while Draw is true. With an unchanged source and layout it
            // does nothing, and the file saved earlier is painted below.
            setupWS(model);

            // Builds the same WelneRio folder path that setupWS writes to. The two paths are built
            // separately and must agree.
            String srName1 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            srName1 = (srName1 + "\\WelneRio");


            // Mirrors setupWS's file choice: 0 reads the rebuilt b-file, everything else the
            // layout 1 file, which setupWS also writes for unknown values.
            string path1 = null;
            if (model == 0)
            {

                path1 = srName1 + "\\wischem0b.bmp";

            }
            else
            {
                path1 = srName1 + "\\wischem1.bmp";

            }
            // Image.FromFile keeps the file locked until disposed, and the using block releases it
            // so the next setupWS can overwrite it. If no file has been saved yet, FromFile throws
            // FileNotFoundException.
            using (Image imgBMPBack = Image.FromFile(path1))
            {
                // The whole page is squeezed into a fixed 825 × 1034 area at the window origin,
                // whatever the bitmap's own size.
                graphics.DrawImage(imgBMPBack, new Rectangle(0, 0, 825, 1034));
            }

        }

    }
}
