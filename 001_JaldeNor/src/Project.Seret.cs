/*
 * Assigns a dragged operand tag to whichever ladder element is currently selected when the mouse
 * is released over a drag item. The tag arrives as DragContent.DragData, a dot-separated string
 * whose first segment is a prefix letter. The handler tests Tangga.Selected_Object against one
 * element type after another and checks the prefix against what that type accepts; some types also
 * check the segment count and the last segment. It then calls the element's Ubah_Property, passing
 * back every current operand and the Keterangan unchanged except the one slot picked by the
 * element's string_ID, or a fixed slot for some types. A drop that no rule accepts leaves the
 * element untouched.
 */
using OTSMVVM;
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace JaldeNor
{
    public partial class Project
    {
        /// <summary>
        /// Runs on mouse-up of a drag item and returns nothing. Its only effect is an Ubah_Property
        /// call on the selected element, and a drop makes at most one such call. The type tests
        /// form a single else-if chain, so only the first type that matches the selection is
        /// handled. A selection of a type not listed here, or a null selection (which fails every
        /// is-test), does nothing.
        /// </summary>
        static void Xdc_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The as-cast gives null when the sender is not a DragContent, and every branch below
            // reads xdc.DragData, so the handler is meant to be attached only to DragContent
            // items.
            DragContent xdc = sender as DragContent;
            // NO and NC share one rule. S, R and B tags are taken whole. T, C and P tags must have
            // exactly three segments and must not end in PRE, ACC, ON or OFF. Those four suffixes
            // are the very ones that the comparison and arithmetic blocks further down accept
            // instead.
            if (Tangga.Selected_Object is NO)
            {
                NO ob = Tangga.Selected_Object as NO;
                // Split('.') always returns at least one element, so reading split[0] works even
                // for a tag with no dots; such a tag becomes a one-element array holding the whole
                // string.
                string[] split = xdc.DragData.Split('.');
                // An S, R or B tag is passed on exactly as dragged, with no trimming, so a tag
                // with more than two segments keeps all of them.
                if (split[0] == "S" || split[0] == "R" || split[0] == "B")
                {
                    // Only the address argument comes from the drop; the element's current
                    // Keterangan and Tampilkan_keterangan are read and handed straight back in the
                    // same call.
                    ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
                }
                else if ((split[0] == "T" || split[0] == "C" || split[0] == "P") && split.Length == 3)
                {
                    // For example "T.2.ACC" splits into three parts and is refused by returning at
                    // once, while a three-part tag ending in anything else gets through. A
                    // two-part "T.2" never reaches this test, because the condition before it
                    // requires exactly three parts.
                    if (split[2] == "PRE" || split[2] == "ACC" || split[2] == "ON" || split[2] == "OFF") { return; }
                    // A three-part tag that survives the suffix filter is stored with all three
                    // segments intact; nothing is trimmed for contacts.
                    ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
                }
            }
            else if (Tangga.Selected_Object is NC)
            {
                // Same filter as the NO branch: B, S or R tags are accepted whole, and three-part
                // T, C or P tags are accepted unless the last segment is PRE, ACC, ON or OFF.
                NC ob = Tangga.Selected_Object as NC;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "S" || split[0] == "R" || split[0] == "B")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
                }
                else if ((split[0] == "T" || split[0] == "C" || split[0] == "P") && split.Length == 3)
                {
                    // The return ends the handler; since the else-if chain has already matched NC,
                    // no later branch could have run anyway.
                    if (split[2] == "PRE" || split[2] == "ACC" || split[2] == "ON" || split[2] == "OFF") { return; }
                    ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
                }
            }
            else if (Tangga.Selected_Object is OUT)
            {
                // OUT, OUTL, OUTU, OUTN, FOR and FOF apply no prefix or segment filter at all. Any
                // DragData is stored whole, including a T, C or P tag with a suffix that the
                // contacts would refuse.
                OUT ob = Tangga.Selected_Object as OUT;
                // Nothing here reads a segment of the tag, so even a tag without dots is passed on
                // unchanged.
                ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
            }
            else if (Tangga.Selected_Object is OUTL)
            {
                OUTL ob = Tangga.Selected_Object as OUTL;
                ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
            }
            else if (Tangga.Selected_Object is OUTU)
            {
                OUTU ob = Tangga.Selected_Object as OUTU;
                ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
            }
            else if (Tangga.Selected_Object is OUTN)
            {
                OUTN ob = Tangga.Selected_Object as OUTN;
                ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
            }
            else if (Tangga.Selected_Object is FOR)
            {
                // Same unfiltered whole-tag assignment as the output coils above.
                FOR ob = Tangga.Selected_Object as FOR;
                ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
            }
            else if (Tangga.Selected_Object is FOF)
            {
                FOF ob = Tangga.Selected_Object as FOF;
                ob.Ubah_Property(xdc.DragData, ob.Keterangan, ob.Tampilkan_keterangan);
            }
            else if (Tangga.Selected_Object is TON)
            {
                TON ob = Tangga.Selected_Object as TON;
                // The split is needed here both to test the prefix and to rebuild a shortened
                // timer address from its first two parts.
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "T")
                {
                    // Only the first two segments are kept, so "T.5.ACC" is stored as "T.5". This
                    // line reads sp[1], so the tag must contain at least one dot for it to run.
                    ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (sp[0] == "I")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is ROTON)
            {
                ROTON ob = Tangga.Selected_Object as ROTON;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "T") {
                    ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (sp[0] == "I") {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is RTO)
            {
                // Same T-to-A and I-to-C routing as the other timers, again without looking at
                // string_ID.
                RTO ob = Tangga.Selected_Object as RTO;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "T") {
                    ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Keterangan); 
                }
                else if (sp[0] == "I") {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan); 
                }
            }
            else if (Tangga.Selected_Object is TOF)
            {
                TOF ob = Tangga.Selected_Object as TOF;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "T") {
                    ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (sp[0] == "I") {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan); 
                }
            }
            else if (Tangga.Selected_Object is CTU)
            {
                CTU ob = Tangga.Selected_Object as CTU;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "C")
                {
                    // Trimming drops any sub-field, so a drop of "C.1.PRE" sets the counter's own
                    // address to "C.1".
                    ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (sp[0] == "I")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is CTD)
            {
                CTD ob = Tangga.Selected_Object as CTD;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "C") {
                    ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (sp[0] == "I") {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan); 
                }
            }
            else if (Tangga.Selected_Object is SPWM)
            {
                SPWM ob = Tangga.Selected_Object as SPWM;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "P")
                {
                    // The arguments are Source_A to Source_D and then Keterangan, in that order,
                    // so the position of the new value is what decides which operand changes.
                    ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Source_D, ob.Keterangan);
                }
                else if (sp[0] == "I")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Keterangan);
                    }
                    else if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is RST)
            {
                // RST accepts only T, C and P tags and keeps them whole, so a three-part tag keeps
                // its suffix. Any other prefix is ignored, and string_ID plays no part.
                RST ob = Tangga.Selected_Object as RST;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "T" || sp[0] == "C" || sp[0] == "P")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Keterangan);
                }
            }
            #region Perbandingan
            else if (Tangga.Selected_Object is EQU)
            {
                // EQU, GEQ, GRT, LEQ, LES and NEQ share one rule. An I, A or L tag, or a
                // three-part T, C or P tag ending in PRE, ACC, ON or OFF, is written whole into
                // Source_A or Source_B as string_ID says. This is the reverse of the NO and NC
                // filter, which refuses exactly those suffixes.
                EQU ob = Tangga.Selected_Object as EQU;
                // A two-part "T.3" matches neither test and is ignored, since the second test
                // demands three segments; so does a three-part T tag with any other suffix.
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "A" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        // With string_ID "A" the new value replaces the first operand and Source_B
                        // is passed back. "B" does the opposite, and any other string_ID turns the
                        // drop into a no-op.
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2]=="PRE" || sp[2]=="ACC" || sp[2]=="ON" || sp[2]=="OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        // Both accepted tag families store the full DragData, so this inner block
                        // makes the same slot assignment as the one above, reached through a
                        // different prefix test.
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is GEQ)
            {
                // Same acceptance rule and A/B slot routing as EQU.
                GEQ ob = Tangga.Selected_Object as GEQ;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "A" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is GRT)
            {
                // Same rule as EQU: I, A or L whole, or three-part T/C/P with one of the four
                // suffixes, into A or B.
                GRT ob = Tangga.Selected_Object as GRT;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "A" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is LEQ)
            {
                // Same two-operand comparison routing as EQU.
                LEQ ob = Tangga.Selected_Object as LEQ;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "A" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is LES)
            {
                // Same two-operand comparison routing as EQU.
                LES ob = Tangga.Selected_Object as LES;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "A" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is LIM)
            {
                // LIM has three operands, so string_ID may be A, B or C. The accepted prefixes and
                // suffixes are the same as for the two-operand comparisons.
                LIM ob = Tangga.Selected_Object as LIM;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "A" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        // For string_ID "A" the call is (new, Source_B, Source_C, Keterangan); in
                        // the B and C cases the new value moves one and two places to the right.
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is NEQ)
            {
                // Same two-operand comparison routing as EQU.
                NEQ ob = Tangga.Selected_Object as NEQ;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "A" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is DMATCH)
            {
                DMATCH ob = Tangga.Selected_Object as DMATCH;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I")
                {
                    if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(sp[0] + "." + sp[1], ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is TMATCH)
            {
                TMATCH ob = Tangga.Selected_Object as TMATCH;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, sp[0] + "." + sp[1], ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, sp[0] + "." + sp[1], ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is ADD)
            {
                ADD ob = Tangga.Selected_Object as ADD;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        // Every tag accepted by ADD is stored whole, with no trimming.
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                    }
                }
                else if (sp[0] == "A" || sp[0] == "D")
                {
                    if (ob.string_ID == "A")
                    {
                        // An A or D tag dropped while string_ID is "C" matches this branch but
                        // neither inner test, so nothing is written.
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    // The T/C/P case has the same A-or-B restriction as A and D tags; a three-part
                    // T tag dropped on slot C is ignored.
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is SUB)
            {
                // SUB uses exactly the ADD rule: I/L to A, B or C; A/D and suffixed T/C/P only to
                // A or B.
                SUB ob = Tangga.Selected_Object as SUB;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                    }
                }
                else if (sp[0] == "A" || sp[0] == "D")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is DIV)
            {
                // DIV uses exactly the ADD rule for prefixes and slots.
                DIV ob = Tangga.Selected_Object as DIV;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                    }
                }
                else if (sp[0] == "A" || sp[0] == "D")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is MUL)
            {
                // MUL uses exactly the ADD rule for prefixes and slots.
                MUL ob = Tangga.Selected_Object as MUL;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I" || sp[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                    }
                }
                else if (sp[0] == "A" || sp[0] == "D")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is SCALE)
            {
                SCALE ob = Tangga.Selected_Object as SCALE;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "G")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, xdc.DragData, ob.Keterangan);
                    }
                }
                if (sp[0] == "A")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "G")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is TDIFF)
            {
                TDIFF ob = Tangga.Selected_Object as TDIFF;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        // Each case passes the eight untouched sources back in their fixed
                        // positions, so adding a parameter to Ubah_Property would mean editing
                        // every one of these calls.
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "E")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, xdc.DragData, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "G")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, xdc.DragData, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "H")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, xdc.DragData, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "I")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, xdc.DragData, ob.Keterangan);
                    }
                }
                else if (sp[0] == "D")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "E")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, xdc.DragData, ob.Source_F, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                    else if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Source_G, ob.Source_H, ob.Source_I, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is NEG)
            {
                NEG ob = Tangga.Selected_Object as NEG;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, sp[0] + "." + sp[1], ob.Keterangan);
                    }
                }
                if (sp[0] == "A")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Keterangan);
                    }
                }
                else if (sp[0] == "D")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(sp[0] + "." + sp[1], ob.Source_B, ob.Keterangan);
                    }
                }
                else if ((sp[0] == "T" || sp[0] == "C" || sp[0] == "P") && sp.Length == 3 && (sp[2] == "PRE" || sp[2] == "ACC" || sp[2] == "ON" || sp[2] == "OFF"))
                {
                    if (ob.string_ID == "A")
                    {
                        // This case keeps the suffix, for example "T.1.ACC", while the A and D
                        // cases above shorten the tag to two segments.
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is CLR)
            {
                CLR ob = Tangga.Selected_Object as CLR;
                string[] sp = xdc.DragData.Split('.');
                if (sp[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(sp[0] + "." + sp[1], ob.Keterangan);
                    }
                }
            }
            #endregion
            #region Data Manipulation
            else if (Tangga.Selected_Object is EDO)
            {
                // EDO tests prefix and slot together: an R or B tag is taken whole only when
                // string_ID is "C", and every other drop is ignored.
                EDO ob = Tangga.Selected_Object as EDO;
                string[] split = xdc.DragData.Split('.');
                if ((split[0] == "R" || split[0] == "B") && ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is EDI)
            {
                EDI ob = Tangga.Selected_Object as EDI;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "A" || split[0] == "I")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Keterangan);
                    }
                }
                if (split[0] == "S" || split[0] == "B")
                {
                    if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is MF1)
            {
                MF1 ob = Tangga.Selected_Object as MF1;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "B")
                {
                    if (ob.string_ID == "D")
                    {
                        // The fourth argument is the rebuilt two-segment B address, and Source_A
                        // to C, E and F are passed back as they are.
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
                else if (split[0] == "I")
                {
                    if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is MF2)
            {
                MF2 ob = Tangga.Selected_Object as MF2;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "B")
                {
                    if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
                else if (split[0] == "I")
                {
                    if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is MF3)
            {
                MF3 ob = Tangga.Selected_Object as MF3;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                    else if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is MF4)
            {
                MF4 ob = Tangga.Selected_Object as MF4;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                    else if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Keterangan);
                    }
                }
                else if (split[0] == "A" && ob.string_ID == "D")
                {
                    // Prefix and slot are tested in one condition here, so an A tag with any
                    // string_ID other than "D" is ignored.
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Source_E, ob.Source_F, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is MF5)
            {
                MF5 ob = Tangga.Selected_Object as MF5;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "S" || split[0] == "R" || split[0] == "B")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Source_E, ob.Keterangan);
                    }
                }
                else if (split[0] == "I")
                {
                    if (ob.string_ID == "E")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is MF6)
            {
                MF6 ob = Tangga.Selected_Object as MF6;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Keterangan);
                    }
                    else if (ob.string_ID == "E")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is MF15)
            {
                MF15 ob = Tangga.Selected_Object as MF15;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "S" || split[0] == "R" || split[0] == "B")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
                else if (split[0] == "I")
                {
                    if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is MF16)
            {
                MF16 ob = Tangga.Selected_Object as MF16;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                    else if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            #endregion
            #region Logical
            else if (Tangga.Selected_Object is AND)
            {
                // AND, OR and XOR accept any tag into A, B or C, depending on string_ID. No prefix
                // is checked and the tag is stored whole, so only string_ID decides whether
                // anything happens.
                AND ob = Tangga.Selected_Object as AND;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is OR)
            {
                // Same unfiltered three-slot routing as AND.
                OR ob = Tangga.Selected_Object as OR;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is XOR)
            {
                // Same unfiltered three-slot routing as AND.
                XOR ob = Tangga.Selected_Object as XOR;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is NOT)
            {
                // NOT has two operands and stores any tag whole in A or B.
                NOT ob = Tangga.Selected_Object as NOT;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                }
            }
            #endregion
            #region Bit Conversion
            else if (Tangga.Selected_Object is XORBIT)
            {
                // XORBIT stores any tag whole in A or B according to string_ID.
                XORBIT ob = Tangga.Selected_Object as XORBIT;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is XORBITN)
            {
                // XORBITN ignores string_ID and always writes the tag, whole and unfiltered, into
                // Source_A, keeping Source_B.
                XORBITN ob = Tangga.Selected_Object as XORBITN;
                string[] split = xdc.DragData.Split('.');
                ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
            }

            #endregion
            #region bit maipulation
            else if (Tangga.Selected_Object is SET)
            {
                SET ob = Tangga.Selected_Object as SET;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
                else if (split[0] == "L")
                {
                    if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is ENDIC)
            {
                ENDIC ob = Tangga.Selected_Object as ENDIC;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" || split[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            #endregion
            #region Data Block Operation
            else if (Tangga.Selected_Object is COPY)
            {
                // COPY runs three if-statements in a row: S/R/B, then I/L, then A or the suffixed
                // T/C/P case. Their prefix sets are disjoint, so a drop matches at most one of
                // them.
                COPY ob = Tangga.Selected_Object as COPY;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "S" || split[0] == "R" ||
                    split[0] == "B")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
                if (split[0] == "I" ||
                    split[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
                // An A tag may only be the first operand; with string_ID "B" it is ignored.
                if (split[0] == "A")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                }
                else if ((split[0] == "T" || split[0] == "C" || split[0] == "P") && split.Length == 3 && (split[2] == "PRE" || split[2] == "ACC" || split[2] == "ON" || split[2] == "OFF"))
                {
                    // A three-part T, C or P tag ending in PRE, ACC, ON or OFF may fill either
                    // operand.
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is PCOPY)
            {
                // PCOPY checks no prefix: any tag goes to A or B whole, or to C trimmed.
                PCOPY ob = Tangga.Selected_Object as PCOPY;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    // The third operand is cut to its first two segments while A and B keep the
                    // whole tag, so "I.3.9" would become "I.3" here but stay "I.3.9" in A or B.
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is CLTI)
            {
                CLTI ob = Tangga.Selected_Object as CLTI;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" || split[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is OSC)
            {
                // OSC uses the same I/L-to-A-or-B rule as CLTI.
                OSC ob = Tangga.Selected_Object as OSC;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" || split[0] == "L")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is STH)
            {
                STH ob = Tangga.Selected_Object as STH;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(split[0] + "." + split[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, split[0] + "." + split[1], ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is STL)
            {
                STL ob = Tangga.Selected_Object as STL;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(split[0] + "." + split[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, split[0] + "." + split[1], ob.Source_C, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is STB)
            {
                STB ob = Tangga.Selected_Object as STB;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(split[0] + "." + split[1], ob.Source_B, ob.Source_C, ob.Source_D, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, split[0] + "." + split[1], ob.Source_C, ob.Source_D, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Keterangan);
                    }
                    else if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is BSL)
            {
                // BSL takes B tags into A, C or D, S tags only into C and R tags only into D, all
                // trimmed. Source_B is never set from a drop.
                BSL ob = Tangga.Selected_Object as BSL;
                string[] split = xdc.DragData.Split('.');
                if(split[0] == "B")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(split[0] + "." + split[1], ob.Source_B, ob.Source_C, ob.Source_D, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Keterangan);
                    }
                    else if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
                else if(split[0] == "S")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Keterangan);
                    }
                }
                else if(split[0] == "R")
                {
                    if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
                
            }
            else if (Tangga.Selected_Object is BSR)
            {
                // BSR uses the same prefix-to-slot map as BSL.
                BSR ob = Tangga.Selected_Object as BSR;
                string[] split = xdc.DragData.Split('.');
                if(split[0] == "B")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(split[0] + "." + split[1], ob.Source_B, ob.Source_C, ob.Source_D, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Keterangan);
                    }
                    else if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
                else if (split[0] == "S")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Keterangan);
                    }
                }
                else if (split[0] == "R")
                {
                    if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, split[0] + "." + split[1], ob.Keterangan);
                    }
                }
                
            }
            #endregion
            #region Motion (PID)
            else if (Tangga.Selected_Object is SETPID)
            {
                SETPID ob = Tangga.Selected_Object as SETPID;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" && ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_H, ob.Source_I, ob.Source_J, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is HSCFREQ)
            {
                HSCFREQ ob = Tangga.Selected_Object as HSCFREQ;
                // Its only operand, the destination, takes an "I" register, stored whole.
                if (xdc.DragData.Split('.')[0] == "I")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is PID)
            {
                PID ob = Tangga.Selected_Object as PID;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" && ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Keterangan);
                }
            }
            #endregion
            #region TWI dan SPI
            else if (Tangga.Selected_Object is TWIR)
            {
                TWIR ob = Tangga.Selected_Object as TWIR;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" && ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is TWIW)
            {
                // TWIW uses the same rule as TWIR.
                TWIW ob = Tangga.Selected_Object as TWIW;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" && ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is TWIWR)
            {
                TWIWR ob = Tangga.Selected_Object as TWIWR;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" && ob.string_ID == "E")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, split[0] + "." + split[1], ob.Source_F, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is SPIW)
            {
                SPIW ob = Tangga.Selected_Object as SPIW;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" && ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                }
            }

            #endregion
            #region MAX7219
            else if (Tangga.Selected_Object is SEGMENT7219)
            {
                SEGMENT7219 ob = Tangga.Selected_Object as SEGMENT7219;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
                else if (split[0] == "R" || split[0] == "B")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is SETMAX7219)
            {
                SETMAX7219 ob = Tangga.Selected_Object as SETMAX7219;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "R" || split[0] == "B")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                }
                else if (((split[0] == "I" || split[0] == "L")))
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is DOTNUM7219)
            {
                DOTNUM7219 ob = Tangga.Selected_Object as DOTNUM7219;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" || split[0] == "L")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
                else if (split[0] == "R" || split[0] == "B")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
            }
            else if (Tangga.Selected_Object is DOTSTRING7219)
            {
                // DOTSTRING7219 uses the DOTNUM7219 rule.
                DOTSTRING7219 ob = Tangga.Selected_Object as DOTSTRING7219;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I" || split[0] == "L")
                {
                    if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
                else if (split[0] == "R" || split[0] == "B")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Keterangan);
                    }
                }
            }
            #endregion
            #region HCSR
            else if (Tangga.Selected_Object is WHSCU)
            {
                // WHSCU checks no prefix but always trims the tag to two segments for A or B, so
                // the tag must contain a dot for these calls to run.
                WHSCU ob = Tangga.Selected_Object as WHSCU;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(split[0] + "." + split[1], ob.Source_B, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, split[0] + "." + split[1], ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is RHSCU)
            {
                // RHSCU also checks no prefix but stores the whole tag in A or B.
                RHSCU ob = Tangga.Selected_Object as RHSCU;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Keterangan);
                }
            }
            #endregion
            #region PWM AVR
            else if (Tangga.Selected_Object is SETPWM)
            {
                // SETPWM stores any tag whole in A, B or C according to string_ID.
                SETPWM ob = Tangga.Selected_Object as SETPWM;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            #endregion
            #region EEPROM
            else if (Tangga.Selected_Object is REEPROM)
            {
                // REEPROM accepts any prefix and stores the trimmed two-segment tag in A, B or C.
                REEPROM ob = Tangga.Selected_Object as REEPROM;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(split[0] + "." + split[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, split[0] + "." + split[1], ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is WEEPROM)
            {
                // WEEPROM follows the REEPROM rule.
                WEEPROM ob = Tangga.Selected_Object as WEEPROM;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(split[0] + "." + split[1], ob.Source_B, ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, split[0] + "." + split[1], ob.Source_C, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, split[0] + "." + split[1], ob.Keterangan);
                }
            }
            #endregion
            #region I2C EEPROM (M24C64B)
            else if (Tangga.Selected_Object is RFM24C64B)
            {
                // RFM24C64B accepts any tag, whole, only into Source_D; drops on A to C are
                // ignored.
                RFM24C64B ob = Tangga.Selected_Object as RFM24C64B;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "D")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is WFM24C64B)
            {
                // WFM24C64B follows the RFM24C64B rule.
                WFM24C64B ob = Tangga.Selected_Object as WFM24C64B;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "D")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Keterangan);
                }
            }
            #endregion
            #region Realtime Clock (I2C)
            else if (Tangga.Selected_Object is WDS3231)
            {
                WDS3231 ob = Tangga.Selected_Object as WDS3231;
                string[] split = xdc.DragData.Split('.');
                if (split[0] == "I")
                {
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "E")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, xdc.DragData, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "G")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, xdc.DragData, ob.Keterangan);
                    }
                }
                else if (split[0] == "D")
                {
                    // The D-prefix chain repeats the I-prefix slot mapping one for one.
                    if (ob.string_ID == "A")
                    {
                        ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "B")
                    {
                        ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "C")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "D")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Source_E, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "E")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, xdc.DragData, ob.Source_F, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "F")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, xdc.DragData, ob.Source_G, ob.Keterangan);
                    }
                    else if (ob.string_ID == "G")
                    {
                        ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, xdc.DragData, ob.Keterangan);
                    }
                }
            }
            #endregion
            #region PWM 9685
            else if (Tangga.Selected_Object is PWM9685)
            {
                // PWM9685 stores any tag whole in B, C or D; Source_A is never set from a drop.
                PWM9685 ob = Tangga.Selected_Object as PWM9685;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "B")
                {
                    ob.Ubah_Property(ob.Source_A, xdc.DragData, ob.Source_C, ob.Source_D, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Keterangan);
                }
                else if (ob.string_ID == "D")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Keterangan);
                }
            }
            #endregion
            #region MQTT
            else if (Tangga.Selected_Object is SETMQTT)
            {
                // SETMQTT accepts any tag, whole, only into Source_A of its eight sources.
                SETMQTT ob = Tangga.Selected_Object as SETMQTT;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Source_F, ob.Source_G, ob.Source_H, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is MQTTPUBLISH)
            {
                // MQTTPUBLISH stores any tag whole in A or C; B, D and E are not reachable by a
                // drop.
                MQTTPUBLISH ob = Tangga.Selected_Object as MQTTPUBLISH;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is MQTTGRAB)
            {
                // MQTTGRAB follows the MQTTPUBLISH rule.
                MQTTGRAB ob = Tangga.Selected_Object as MQTTGRAB;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "A")
                {
                    ob.Ubah_Property(xdc.DragData, ob.Source_B, ob.Source_C, ob.Source_D, ob.Source_E, ob.Keterangan);
                }
                else if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Source_E, ob.Keterangan);
                }
            }
            #endregion
            #region Modul I/O
            else if (Tangga.Selected_Object is EAI)
            {
                // EAI accepts any tag, whole, only into Source_C.
                EAI ob = Tangga.Selected_Object as EAI;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Keterangan);
                }
            }
            #region Rotary encoder
            else if (Tangga.Selected_Object is RENCODER)
            {
                // RENCODER stores any tag whole in C or D.
                RENCODER ob = Tangga.Selected_Object as RENCODER;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Keterangan);
                }
                else if (ob.string_ID == "D")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, ob.Source_C, xdc.DragData, ob.Keterangan);
                }
            }
            else if (Tangga.Selected_Object is RENCODERMODBUS)
            {
                // RENCODERMODBUS stores any tag whole only in Source_C.
                RENCODERMODBUS ob = Tangga.Selected_Object as RENCODERMODBUS;
                string[] split = xdc.DragData.Split('.');
                if (ob.string_ID == "C")
                {
                    ob.Ubah_Property(ob.Source_A, ob.Source_B, xdc.DragData, ob.Source_D, ob.Keterangan);
                }
            }
            #endregion
            #endregion
        }
    }
}
