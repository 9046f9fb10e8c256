/*
 * Draws a rolling chart of the last ten samples on a canvas, clearing and redrawing everything for
 * each new sample or scale change. The frame is fixed: columns at x = 100 + 150 * i, value zero at
 * y = 650 and the full-scale value at y = 50, so a value rises 600 px times value over
 * Rate[RateIndex]. PlotTheData(int) appends the sample, redraws axes, grid and labels, then plots
 * points and joining lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PollingRateTestTool
{
	class Plot
	{
		/// <summary>
		/// Full-scale value for each selectable scale, indexed by RateIndex; RateScale holds the
		/// grid values drawn for the same index (index 0 has five, the others four).
		/// </summary>
		public int[] Rate = new[] { 125, 250, 500, 1000, 2000, 4000, 8000 }; // 선택 가능한 Rate scale
		public int[][] RateScale = new[] { new[] { 25, 50, 75, 100, 125 }, new[] { 70, 130, 190, 250 }, new[] { 125, 250, 375, 500 }, new[] { 250, 500, 750, 1000 }, new[] { 500, 1000, 1500, 2000 }, new[] { 1000, 2000, 3000, 4000 }, new[] { 2000, 4000, 6000, 8000 } };
		public List<int> Axis_x;
		public List<int> Axis_y;
		public List<int> DataList;
		/// <summary>
		/// Sample number shown under the rightmost column; labels run DataCnt-9 to DataCnt, so 10
		/// gives 1 to 10.
		/// </summary>
		public int DataCnt;
		public double ratio = 0;
		public Canvas canvas;
		public int RateIndex;

		public Plot(Canvas canvas)
		{
			Axis_x = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
			Axis_y = new List<int> { 125, 250, 375, 500 };
			RateIndex = 3;
			// Pixels per unit: 600 px of height over the full-scale value, e.g. 600 / 1000 = 0.6
			// at index 3.
			ratio = 600.0 / Rate[RateIndex];
			DataList = new List<int>();
			DataCnt = 10;

			this.canvas = canvas;
			this.canvas.Background = Brushes.Black;
			PlotEmptyGraph();
		}
		public void PlotEmptyGraph()
		{
			canvas.Children.Clear();
			PlotTheAxis_X();
			PlotTheAxis_Y();
			PlotTheAxis_XLine();
			PlotTheAxis_YLine();

			PlotTheAxis_YLabel();
			PlotTheAxis_XLabel();
		}
		public void PlotTheAxis_X()
		{
			Line axisLineX;
			axisLineX = new Line();
			axisLineX.X1 = 100;
			axisLineX.Y1 = 50;
			axisLineX.X2 = 100;
			axisLineX.Y2 = 650;
			axisLineX.Stroke = Brushes.White;
			axisLineX.StrokeThickness = 3;
			canvas.Children.Add(axisLineX);
		}
		public void PlotTheAxis_XLine() {
			Line axisLineX;
			for (int i = 1; i < 10; i++) {
				axisLineX = new Line();
				axisLineX.X1 = 100 + i * 150;
				axisLineX.Y1 = 50;
				axisLineX.X2 = 100 + i * 150;
				axisLineX.Y2 = 650;
				axisLineX.Stroke = Brushes.White;
				axisLineX.StrokeThickness = 1;
				canvas.Children.Add(axisLineX);
			}
		}
		public void PlotTheAxis_XLabel() {
			TextBlock locationX;
			for (int i = 0; i < 10; i++) {
				locationX = new TextBlock();
				locationX.Text = (DataCnt - 9 + i).ToString();
				Canvas.SetLeft(locationX, 90 + i* 150);
				Canvas.SetBottom(locationX, 10);
				locationX.FontSize = 24;
				locationX.Foreground = Brushes.White;
				canvas.Children.Add(locationX);
			}
		}
		public void PlotTheAxis_Y()
		{
			Line axisLine;
			axisLine = new Line();
			axisLine.X1 = 100;
			axisLine.Y1 = 650;
			axisLine.X2 = 100 + 10 * 135;
			axisLine.Y2 = 650;
			axisLine.Stroke = Brushes.White;
			axisLine.StrokeThickness = 3;
			canvas.Children.Add(axisLine);
		}
		public void PlotTheAxis_YLine()
		{
			Line axisLine;
			foreach (var scale in (RateScale[RateIndex])) {
				axisLine = new Line();
				axisLine.X1 = 100;
				// Grid line for value 250 at scale 1000 lands at 650 - 0.25 * 600 = 500.
				axisLine.Y1 = 650 - 1.0 * scale / Rate[RateIndex] * 600;
				axisLine.X2 = 100 + 10 * 135;
				axisLine.Y2 = 650 - 1.0 * scale / Rate[RateIndex] * 600;
				axisLine.Stroke = Brushes.White;
				axisLine.StrokeThickness = 1;
				canvas.Children.Add(axisLine);
			}
		}
		public void PlotTheAxis_YLabel() {
			TextBlock locationY;
			foreach (var scale in RateScale[RateIndex]) {
				locationY = new TextBlock();
				locationY.Text = scale.ToString();
				Canvas.SetRight(locationY, 100 + 10 * 135 - 25);
				Canvas.SetBottom(locationY, 40 + 1.0 * scale / Rate[RateIndex] * 600);
				locationY.FontSize = 24;
				locationY.Foreground = Brushes.White;
				canvas.Children.Add(locationY);
			}
		}
		public void AddData(int data) {
			// Keeps a sliding window of ten samples; each drop of the oldest advances DataCnt so
			// the x labels shift by one.
			if (DataList.Count >= 10) {
				DataList.RemoveAt(0);
				DataCnt++;
			}
			DataList.Add(data);
		}
		public void PlotTheData(int data) {
			AddData(data);
			PlotEmptyGraph();
			PlotTheData();
		}
		public void SetTheScale(int scale) {
			RateIndex = scale;
            ratio = 600.0 / Rate[RateIndex];
			PlotEmptyGraph();
			PlotTheData();
		}
		public void PlotTheLine() {

		}
		public void PlotThePoint(int i) {
			Ellipse location;
			location = new Ellipse();
			location.Width = 10;
			location.Height = 10;
			location.Fill = Brushes.Red;
			// Values beyond full scale are pinned at the top: 1200 at ratio 0.6 gives 770 > 650,
			// so the dot sits at bottom 645. Points use bottom offsets while lines use top-based
			// y.
			if ((50 + DataList[i] * ratio) > 650) {
				Canvas.SetLeft(location, 100 - 5 + i * 150);
				Canvas.SetBottom(location, 645);
				canvas.Children.Add(location);
			}
			else {
				Canvas.SetLeft(location, 100 - 5 + i * 150);
				Canvas.SetBottom(location, 50 - 5 + DataList[i] * ratio);
				canvas.Children.Add(location);
			}
		}
		public void PlotTheLine_out(int i) {
			int beforeX = 100 + ((i - 1) * 150);
			int beforeY = 650 - (int)(DataList[i - 1] * ratio);
			int currentX = 100 + (i * 150);
			int currentY = 650 - (int)(DataList[i] * ratio);

			// Both ends above the top edge (y < 50): nothing is drawn.
			if (beforeY < 50 && currentY < 50) return;

			// Moves the out-of-range end along the segment to y = 50; e.g. i = 1, ratio 0.6,
			// values 500 and 1500 give y 350 and -250, slope -4, so the end becomes (175, 50).
			double inclined = (1.0 * currentY - beforeY) / (currentX - beforeX);
			if (beforeY < 50) {
				beforeX = (int)((50 - currentY) / inclined + currentX);
				beforeY = 50;
			}
			else if (currentY < 50) {
				currentX = (int)((50 - beforeY) / inclined + beforeX);
				currentY = 50;
			}

			Line line = new Line();
			line.X1 = beforeX;
			line.Y1 = beforeY;
			line.X2 = currentX;
			line.Y2 = currentY;
			line.Stroke = Brushes.Red;
			line.StrokeThickness = 3;
			canvas.Children.Add(line);
		}
		public void PlotTheLine_in(int i) {
			int beforeX = 100 + ((i - 1) * 150);
			int beforeY = 650 - (int)(DataList[i - 1] * ratio);
			int currentX = 100 + (i * 150);
			int currentY = 650 - (int)(DataList[i] * ratio);
			// Clamps each end to the top edge separately, so an over-range segment ends in a flat
			// run along y = 50 instead of being cut along its slope.
			if (beforeY < 50) beforeY = 50;
			if (currentY < 50) currentY = 50;

			Line line = new Line();
			line.X1 = beforeX;
			line.Y1 = beforeY;
			line.X2 = currentX;
			line.Y2 = currentY;
			line.Stroke = Brushes.Red;
			line.StrokeThickness = 3;
            canvas.Children.Add(line);
		}
		public void PlotTheData() {
			// An empty list draws nothing; otherwise each point after the first is joined to its
			// predecessor.
			if (DataList.Count() == 0) return;
			PlotThePoint(0);
			for (int i = 1; i < DataList.Count(); i++) {
				PlotThePoint(i);
				PlotTheLine_in(i);
			}
		}
	}
}
