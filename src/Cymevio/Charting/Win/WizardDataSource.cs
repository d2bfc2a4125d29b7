/*
 * Static generators of sample data for wizard preview charts. They produce fixed integer and
 * decimal sequences repeated to any length, a sign-flipped variant, a cardioid for radar charts,
 * analytic surfaces for grid, mesh and triangulated series, and ten fixed dates. Each method
 * writes into a series that the caller passes in.
 */
using System;
using System.Runtime.InteropServices;
using Nevron.Chart;

namespace Cymevio.Charting.Win
{
    /// <summary>
    /// Data source implementations for the chart wizard
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    class WizardDataSource
    {
        /// <summary>
        /// Three integer rows of ten values; nSequence selects a row and must be 0 to 2, or the
        /// index throws.
        /// </summary>
        static int [][]m_ArrInt = new int[][]
            {
                new int[]{36,51,44,59,82,28,77,67,72,43},
                new int[]{21,11,37,48,69,71,78,89,67,91},
                new int[]{62,33,59,28,41,66,76,53,90,95}
	         }; 

        /// <summary>
        /// Ten signs matched by position to an m_ArrInt row, so the sign pattern repeats with the
        /// same period of ten.
        /// </summary>
        static int []m_ArrSigns = new int[]{1,-1,-1,1,1,1,-1,1,-1,1}; 

        /// <summary>
        /// Six decimal rows of ten values; PositiveFloatData's nSequence must be 0 to 5.
        /// </summary>
        static double[][] m_ArrDouble = new double[][]
            {
                new double[]{46.65,48.60,48.85,48.46,51.40,52.48,54.35,53.67,52.40,53.46},
                new double[]{48.88,50.50,49.88,49.75,52.63,53.81,55.75,55.00,53.50,54.88},
                new double[]{43.13,46.88,47.56,46.69,49.75,50.75,52.31,52.50,51.13,52.56},
                new double[]{47.94,48.44,49.13,48.94,51.81,52.88,55.00,53.50,52.56,52.94},
                new double[]{7.05,9.44,14.13,15.94,17.81,18.88, 21.00, 22.50, 24.06, 25.94},
                new double[]{8,12.44,17.53,11.94,16.42,18.88,21.10,22.30,15.06,25.94}
            };

        /// <summary>
        /// Fills a data series with positive integer data, repeating the specified sequence
        /// </summary>
        static internal void PositiveIntData(NDataSeriesDouble ds, int nCount, int nSequence)
        {
            Array ar = m_ArrInt[nSequence];
            int iCount = ar.GetLength(0);
            // The loop wraps with i % iCount, so for nCount 25 the value at i = 23 comes from
            // index 3; a count of zero or less adds nothing.
            for (int i = 0; i < nCount; i++)
            {
                ds.Add((int)ar.GetValue(i % iCount));
            }
        }
        /// <summary>
        /// Fills a data series with negative integer data, repeating the specified sequence
        /// </summary>
        static internal void NegativeIntData(NDataSeriesDouble ds, int nCount, int nSequence)
        {
            Array ar = m_ArrInt[nSequence];
            int iCount = ar.GetLength(0);
            for (int i = 0; i < nCount; i++)
            {
                ds.Add(-((int)ar.GetValue(i % iCount)));
            }
        }
        /// <summary>
        /// Fills a data series with positive and negative integer data, repeating the specified sequence
        /// </summary>
        static internal void PosNegIntData(NDataSeriesDouble ds, int nCount, int nSequence)
        {
            Array ar = m_ArrInt[nSequence];
            int iCount = ar.GetLength(0);
            for (int i = 0; i < nCount; i++)
            {
                // One index serves both the sign table and the row, e.g. row 1 at i = 1 gives -1 ×
                // 11 = -11.
                int index = i % iCount;
                double val = (int)m_ArrSigns.GetValue(index);
                val *= (int)ar.GetValue(index);
                ds.Add(val);
            }
        }
        /// <summary>
        /// Fills a data series with positive decimal numbers, repeating the specified sequence
        /// </summary>
        static internal void PositiveFloatData(NDataSeriesDouble ds, int nCount, int nSequence)
        {
            Array ar = m_ArrDouble[nSequence];
            int iCount = ar.GetLength(0);
            for (int i = 0; i < nCount; i++)
            {
                ds.Add((double)ar.GetValue(i % iCount));
            }
        }
        /// <summary>
        /// Fills the data series and the angles series with data for a radar cardioid
        /// </summary>
        static internal void Cardioid(NDataSeriesDouble values, NDataSeriesDouble angles, int nCount)
        {
            // Dividing by nCount - 1 lands the last point exactly at 2π, which closes the curve:
            // nCount 5 gives angles 0, 90, 180, 270 and 360 degrees, with values 2, 1, 0, 1 and 2
            // from 1 + cos.
            double angle = 2 * Math.PI / (nCount - 1);
            double curAngle = 0, curAngleDeg = 0, value = 0;
            for (int i = 0; i < nCount; i++)
            {
                value = 1 + Math.Cos(curAngle);
                // The angles series gets degrees, while radians still drive the cosine.
                curAngleDeg = curAngle * 180 / Math.PI;
                values.Add(value);
                angles.Add(curAngleDeg);
                curAngle += angle;
            }
        }
        /// <summary>
        /// Fills a surface chart series with interesting data
        /// </summary>
        static internal void FillGridSurface(NGridSurfaceSeries s)
        {
            double z, x, y;
            int nSizeX = s.Data.GridSizeX;
            int nSizeZ = s.Data.GridSizeZ;
            // Each axis spans from -15 in steps of 30 / size; with 10 columns, x runs -15, -12 …
            // 12, so it stops one step short of 15.
            double xStep = 30.0 / nSizeX;
            double zStep = 30.0 / nSizeZ;

            y = -15.0;
            for (int i = 0; i < nSizeZ; i++)
            {
                x = -15.0;
                for (int j = 0; j < nSizeX; j++)
                {
                    // A saddle x² − y², overlaid with a sine-cosine wave of amplitude 200.
                    z = x * x - y * y;
                    z += 200 * Math.Sin(x / 4.0) * Math.Cos(y / 4.0);

                    // The column index comes first, and the row index second, as it walks in y.
                    s.Data.SetValue(j, i, z);
                    x += xStep;
                }
                y += zStep;
            }
        }
        /// <summary>
        /// Fills a mesh chart series with a spiral
        /// </summary>
        static internal void SpiralMesh(NMeshSurfaceSeries s)
        {
            // The grid size is fixed at 80 by 6 before being read back, so the caller's size is
            // replaced.
            s.Data.SetGridSize(80, 6);
            int nSizeX = s.Data.GridSizeX;
            int nSizeZ = s.Data.GridSizeZ;

            double x, y;
            double xAngle = 0;
            double r = 1;
            double z = 0;
            for (int i = 0; i < nSizeX; i++)
            {
                for (int j = 0; j < nSizeZ; j++)
                {
                    // set the point
                    x = r * Math.Cos(xAngle) * (1 + j);
                    y = r * Math.Sin(xAngle) * (1 + j);
                    s.Data.SetValue(i, j, z, x, y);
                }
                // Each column turns by π/12.5, which is 25 steps per revolution, or 3.2 turns over
                // 80 columns. The radius shrinks from 1 to 0.21 and the height rises from 0 to
                // 7.9.
                r -= 0.01;
                z += 0.1;
                xAngle += Math.PI / 12.5;
            }
        }
        /// <summary>
        /// Fills a mesh chart series with interesting data
        /// </summary>
        static internal void FillMeshSurface(NMeshSurfaceSeries s)
        {
            double z, x, y, nx, ny;
            int nSizeX = s.Data.GridSizeX;
            int nSizeZ = s.Data.GridSizeZ;
            double xStep = 30.0 / nSizeX;
            double zStep = 30.0 / nSizeZ;

            y = -15.0;
            for (int i = 0; i < nSizeZ; i++)
            {
                x = -15.0;
                for (int j = 0; j < nSizeX; j++)
                {
                    z = x * x - y * y;
                    z += 200 * Math.Sin(x / 4.0) * Math.Cos(y / 4.0);

                    // Same heights as FillGridSurface, but each point's position is warped by up
                    // to ±2: rows shift by 2·sin(i/4) and columns by 2·cos(j/4). At j = 0, for
                    // example, y moves by +2.
                    nx = x + Math.Sin(i / 4.0) * 2;
                    ny = y + Math.Cos(j / 4.0) * 2;

                    s.Data.SetValue(j, i, z, nx, ny);
                    x += xStep;
                }
                y += zStep;
            }
        }
        /// <summary>
        /// Fills a TriangulatedSurface chart series with interesting data
        /// </summary>
        static internal void FillTriangulatedSurface(NTriangulatedSurfaceSeries s)
        {
            Random rnd = new Random();
            double z, x, y;
            // A fixed 15 × 15 layout gives 225 points whatever the series already holds, in steps
            // of 2 from -15.
            int nSizeX = 15;
            int nSizeZ = 15;
            double xStep = 30.0 / nSizeX;
            double zStep = 30.0 / nSizeZ;

            y = -15.0;
            for (int i = 0; i < nSizeZ; i++)
            {
                x = -15.0;
                for (int j = 0; j < nSizeX; j++)
                {
                    double trg = 0.9;
                    // Edge points get no jitter, so the outline stays a regular square. Inner
                    // points move by up to ±0.45 (0.9 × (0.5 − a value in [0, 1))).
                    if (j == 0 || j == nSizeX - 1 || i == 0 || i == nSizeZ - 1)
                        trg = 0;

                    z = x * x - y * y;
                    z += 200 * Math.Sin(x / 4.0) * Math.Cos(y / 4.0);

                    // Each point adds one entry to all three lists, which keeps them the same
                    // length.
                    s.Values.Add(z);
                    s.XValues.Add(x + trg * (0.5 - rnd.NextDouble()));
                    s.ZValues.Add(y + trg * (0.5 - rnd.NextDouble()));
                    x += xStep;
                }
                y += zStep;
            }
        }
        /// <summary>
        /// Fills a data series with dates in January 2007
        /// </summary>
        static internal void FillDatesForPriceChart(NDataSeriesDouble valuesX)
        {
            // Exactly ten ascending dates, matching the ten entries in each m_ArrDouble row.
            valuesX.Add(new DateTime(2007, 1, 7));
            valuesX.Add(new DateTime(2007, 1, 8));
            valuesX.Add(new DateTime(2007, 1, 9));
            valuesX.Add(new DateTime(2007, 1, 10));
            valuesX.Add(new DateTime(2007, 1, 11));
            valuesX.Add(new DateTime(2007, 1, 14));
            valuesX.Add(new DateTime(2007, 1, 15));
            valuesX.Add(new DateTime(2007, 1, 16));
            valuesX.Add(new DateTime(2007, 1, 17));
            valuesX.Add(new DateTime(2007, 1, 18));
        }
    }
}
