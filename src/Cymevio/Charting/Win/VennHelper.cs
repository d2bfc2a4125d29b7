/*
 * Builds Venn diagram layouts on a Nevron NVennSeries for two to five sets. Each *Venn method
 * clears the series' contours and adds one circle or ellipse per set. The matching *Labels method
 * clears the labels, sets an 8 pt Verdana font and places one label per region, named by the
 * letters of the sets that overlap there. Contours and labels for a given set count share one
 * frame centred on (0,0), so a caller pairs them, such as ThreeSetVenn with ThreeSetVennLabels.
 */
using System;

using Nevron.Chart;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;

namespace Cymevio.Charting.Win
{

    public class VennHelper
    {


 
        #region Public Helpers

        internal static  void TwoSetVenn(NVennSeries venn)
        {
            // add venn contours
            venn.ClearContours();
            // Two 50x50 circles (radius 25) with centres 30 apart overlap where x runs from -10 to
            // 10.
            venn.AddVennContour(VennShape.Circle, new NPointF(-15, 0), new NSizeF(50, 50), 0, 0);
            venn.AddVennContour(VennShape.Circle, new NPointF(15, 0), new NSizeF(50, 50), 0, 1);
        }
        

        internal static void TwoSetVennLabels(NVennSeries venn)
        {
            // add venn labels
            string[] strLabels = new string[3] { "A", "AB", "B" };
            venn.ClearLabels();
            venn.LabelsTextStyle.FontStyle = new NFontStyle("Verdana", new NLength(8, NGraphicsUnit.Point));
            // At x -25 a label lies only inside the left circle (which spans -40 to 10), at 0
            // inside both circles, and at 25 only inside the right one.
            venn.AddLabel(strLabels[0], new NPointF(-25, 0));
            venn.AddLabel(strLabels[1], new NPointF(0, 0));
            venn.AddLabel(strLabels[2], new NPointF(25, 0));
        }

        internal static void ThreeSetVenn(NVennSeries venn)
		{
			float fStartAngle = 2*(float)Math.PI/3;
            // add venn contours
			venn.ClearContours();
			for (int i = 0; i < 3; i++)
			{
				// Centres lie on a radius-14 circle starting at -90 degrees, 120 degrees apart:
				// i=0 gives (0,-14), i=1 (30 degrees) gives (12.1,7), and i=2 gives (-12.1,7),
				// each coordinate rounded to one decimal.
				float fAngle = -(float)Math.PI/2 + i*fStartAngle;
				float fX = (float)Math.Round(0 + Math.Cos(fAngle)*14,1);
				float fY = (float)Math.Round(0 + Math.Sin(fAngle)*14,1);
				
				venn.AddVennContour(VennShape.Circle, new NPointF(fX, fY), new NSizeF(50, 50), 0, i);
			}
        }

        internal static void ThreeSetVennLabels(NVennSeries venn)
		{
			// add venn labels
			string[] strLabels = new string[] {"A", "B", "C"};
			string[] strLabels2 = new string[] {"BC", "AC", "AB"};
            venn.ClearLabels();
            venn.LabelsTextStyle.FontStyle =
                new NFontStyle("Verdana", new NLength(8, NGraphicsUnit.Point));

            venn.AddLabel("ABC", new NPointF(0, 0));
			// Same angles as the circle centres but radius 30, so each single label sits beyond
			// its own centre: A at (0,-30), B at (26,15) and C at (-26,15).
			NPointF[] labelPositions = CalculateLabelPositions(3, 30, -(float)Math.PI/2);
			for (int i = 0; i < 3; i++)
			{
                venn.AddLabel(strLabels[i], labelPositions[i]);
			}

			// Starting at +90 degrees with radius 17 gives BC (0,17), AC (-14.7,-8.5) and AB
			// (14.7,-8.5), each between its two centres and opposite the third.
			labelPositions = CalculateLabelPositions(3, 17, (float)Math.PI/2);
			for (int i = 0; i < 3; i++)
			{
                venn.AddLabel(strLabels2[i], labelPositions[i]);
			}
        }
        
        internal static void FourSetVenn(NVennSeries venn)
		{
            // add venn contours
            venn.ClearContours();
            // Four 60x35 ellipses at angles of 135 and 45 degrees in mirrored pairs: the outer
            // pair at y -10 and x ±12.5, the inner pair at y 5 and x ±2.5.
            venn.AddVennContour(VennShape.Circle, new NPointF(-12.5f, -10), new NSizeF(60, 35), 135, 0);
            venn.AddVennContour(VennShape.Circle, new NPointF(12.5f, -10), new NSizeF(60, 35), 45 , 1);
            venn.AddVennContour(VennShape.Circle, new NPointF(-2.5f, 5), new NSizeF(60, 35), 135, 2);
            venn.AddVennContour(VennShape.Circle, new NPointF(2.5f, 5), new NSizeF(60, 35), 45, 3);
        }

        /// <summary>
        /// Places fifteen labels (the full overlap, four singles, six pairs and four triples) at
        /// fixed coordinates matched to FourSetVenn's ellipses, so moving an ellipse means moving
        /// its labels too.
        /// </summary>
        internal static void FourSetVennLabels(NVennSeries venn)
		{
			// add venn labels
			string strLabel = "ABCD";
			string[] strLabels = new string[] {"A", "B", "C", "D"};
			string[] strLabels2 = new string[] {"AC", "CD", "BD", "AD", "AB", "BC"};
			string[] strLabels3 = new string[] {"ACD", "BCD", "ABD", "ABC"};
            venn.ClearLabels();
            venn.LabelsTextStyle.FontStyle =
                new NFontStyle("Verdana", new NLength(8, NGraphicsUnit.Point));

			// 4
            venn.AddLabel(strLabel, new NPointF(0, -8));
			// 1
            venn.AddLabel(strLabels[0], new NPointF(-27.5f, 0));
			// 2
            venn.AddLabel(strLabels[1], new NPointF(27.5f, 0));
			// 3
            venn.AddLabel(strLabels[2], new NPointF(-17.5f, 21));
			// 4
			venn.AddLabel(strLabels[3], new NPointF(17.5f, 21));
			// 5
            venn.AddLabel(strLabels2[0], new NPointF(-21.5f, 9));
			// 6
            venn.AddLabel(strLabels2[1], new NPointF(0, 14));
			// 7
            venn.AddLabel(strLabels2[2], new NPointF(21.5f, 9));
			// 8
            venn.AddLabel(strLabels2[3], new NPointF(-15.5f, -13));
			// 9
            venn.AddLabel(strLabels2[4], new NPointF(0, -26));
			// 10
            venn.AddLabel(strLabels2[5], new NPointF(15.5f, -13));
			// 11
            venn.AddLabel(strLabels3[0], new NPointF(-11.5f, 0));
			// 12
            venn.AddLabel(strLabels3[1], new NPointF(11.5f, 0));
			// 13
            venn.AddLabel(strLabels3[2], new NPointF(-7.5f, -16.5f));
			// 14
            venn.AddLabel(strLabels3[3], new NPointF(7.5f, -16.5f));
		}
        
        internal static void FiveSetVenn(NVennSeries venn)
		{
			float fStartAngle = 2*(float)Math.PI/5;
            // add venn contours
			venn.ClearContours();
			for (int i = 0; i < 5; i++)
			{
				float fAngle = -(float)Math.PI/2 + i*fStartAngle;
				float fX = (float)Math.Round(0 + Math.Cos(fAngle)*7,1);
				float fY = (float)Math.Round(0 + Math.Sin(fAngle)*7,1);

				// The angle is the centre's polar angle minus 144 degrees, converted from radians;
				// i=0 gives -90-144 = -234, and each next ellipse turns 72 degrees more, keeping
				// the same orientation toward the middle.
				venn.AddVennContour(VennShape.Circle, new NPointF(fX, fY), new NSizeF(70, 35), 180/(float)Math.PI*(fAngle-2*fStartAngle), i);
			}
        }

        internal static void FiveSetVennLabels(NVennSeries venn)
		{
            // add venn labels
            string[] strLabels = new string[] { "A", "B", "C", "D", "E" };
			string[] strLabels2 = new string[] {"AC", "BD", "CE", "DA", "EB"};
			string[] strLabels3 = new string[] {"ABCD", "BCDE", "CDEA", "DEAB", "EABC"};
            venn.ClearLabels();
            venn.LabelsTextStyle.FontStyle =
                new NFontStyle("Verdana", new NLength(8, NGraphicsUnit.Point));

			// 0
            venn.AddLabel("ABCDE", new NPointF(0, 0));
			// Start angles 1.45, 1.2 and 2 are radians; radii 35, 25 and 17.5 put singles
			// outermost, pairs in the middle ring and four-set overlaps nearest ABCDE.
			NPointF[] labelPositions = CalculateLabelPositions(5, 35, 1.45f);
			for (int i = 0; i < 5; i++)
			{
                venn.AddLabel(strLabels[i], labelPositions[i]);
			}

			labelPositions = CalculateLabelPositions(5, 25, 1.2f);
			for (int i = 0; i < 5; i++)
			{
                venn.AddLabel(strLabels2[i], labelPositions[i]);
			}

			labelPositions = CalculateLabelPositions(5, 17.5f, 2);
			for (int i = 0; i < 5; i++)
			{
                venn.AddLabel(strLabels3[i], labelPositions[i]);
			}
        }
        /// <summary>
        /// Returns nSetCount points evenly spaced on a radius-fRadius circle around (0,0), starting
        /// at fStartAngle radians and stepping 2π/nSetCount, rounded to one decimal; (3, 30, -π/2)
        /// gives (0,-30), (26,15), (-26,15). A count of 0 returns an empty array, and callers must
        /// pass the count they loop over.
        /// </summary>
        internal static NPointF[] CalculateLabelPositions(int nSetCount, float fRadius, float fStartAngle)
		{
			// calc angle at center
			float fAngleAtCenter = (float)(2 * Math.PI/nSetCount);

			// calc center location
			float fCenterX = 0;
			float fCenterY = 0;

			// position the labels
			NPointF[] labelPositions = new NPointF[nSetCount];
			for (int i = 0; i < nSetCount; i++)
			{
				float fAngle = fStartAngle + i*fAngleAtCenter;
				float fX = (float)Math.Round(fCenterX + Math.Cos(fAngle)*fRadius,1);
				float fY = (float)Math.Round(fCenterY + Math.Sin(fAngle)*fRadius,1);
				labelPositions[i] = new NPointF(fX, fY);
			}
			return labelPositions;
        }
        #endregion


    }






     

}
