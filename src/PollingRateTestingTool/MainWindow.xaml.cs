/*
 * Measures how often mouse reports arrive: each raw mouse message increments cnt on the UI thread,
 * while a worker thread wakes about once a second, divides the count by the elapsed time and posts
 * the events-per-second value to the labels and graph. startAndStop toggles the worker, the
 * running flag and the event subscription together; initThePara stops any run, resets the counters
 * and rebuilds the graph. The raw-input manager is created on load, before any start.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Threading;
using System.Linq;
using PollingRateTestTool;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Pollingrate_v1 {
	public class MeasureModel {
		public double ElapsedMilliseconds { get; set; }
		public double Value { get; set; }
	}

	/// <summary>
	/// MainWindow.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class MainWindow : Window {
		/// <summary>
		/// Static, created once in Window_Loaded from this window's handle; start, stop and closing
		/// attach and detach its mouse event.
		/// </summary>
		private static RawInputManager rawinput;
		private Thread thread;
		/// <summary>
		/// cnt counts raw mouse events since the last tick, result is the latest events-per-second
		/// value, cntMax the highest since the last clear.
		/// </summary>
		private int cnt, cntMax, result;
		public DateTime currentTime, prevTime;
		public TimeSpan elapsedTime;
		public List<string> rateScale;
		private Plot GraphOfData;
		public bool running = false;

		public Func<double, String> FixedLengthFormatter { get; set; }

		public MainWindow() {
			
			InitializeComponent();
			Deactivated += MainWindow_Deactivated;
		}
		private void MainWindow_Deactivated(object sender, EventArgs e)
		{
			if ((Keyboard.IsKeyDown(Key.LWin) || Keyboard.IsKeyDown(Key.RWin)))
			{
				WindowState = WindowState.Minimized;
			}
		}
		private void MinimizeButton_Click(object sender, RoutedEventArgs e)
		{
			this.WindowState = WindowState.Minimized;
		}

		private void MaximizeButton_Click(object sender, RoutedEventArgs e)
		{
			if (this.WindowState == WindowState.Maximized)
				this.WindowState = WindowState.Normal;
			else
				this.WindowState = WindowState.Maximized;
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void Window_KeyDown(object sender, KeyEventArgs e) // Close by esc key
		{
			if (e.Key == Key.Escape)
				Close();
		}

		/// <summary>
		/// Raised from the raw-input message handler on the UI thread; each raw mouse report adds
		/// one to the count the worker reads.
		/// </summary>
		private void rawinput_MouseMove(object sender, MouseMoveEventArg e)
		{
			cnt++;
		}

		readonly object lockObject = new object();
		private void Timer1_Tick()
		{
			Thread.Sleep(1000);
			while (running == true)
			{
				currentTime = DateTime.Now;
				// Determine time gap between current clock 
				// tick and previous clock tick
				elapsedTime = currentTime - prevTime;

				// Update previous time to current time clock ticks
				prevTime = currentTime;

				// Determine the number of events per second (based in 
				// elapsed milliseconds)
				if (elapsedTime.TotalMilliseconds > 0)
				{
					// Scales the count to one second: 500 events over 1002 ms gives (int)499.0 =
					// 499; truncation drops the fraction.
					result = (int) (cnt / elapsedTime.TotalMilliseconds * 1000);
				}
				else
				{
					result = 0;
				}

				cntMax = Math.Max(result, cntMax);

				// BeginInvoke queues the UI update without waiting, so the worker never blocks on
				// the UI thread while stop holds that thread in Join.
				this.Dispatcher.BeginInvoke(new Action(() => { 
					currentLabel.Content = String.Format("{0}", result);
					maxLabel.Content = String.Format("{0}", cntMax);
					GraphOfData.PlotTheData(result);
				}));
				cnt = 0;
				Thread.Sleep(1000);
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e) {
			rawinput = new RawInputManager(new WindowInteropHelper(this).Handle, false);
			initThePara();
		}

		private void startAndStop()
		{
			// The button caption doubles as the state: while it equals the row_184 resource the
			// next call starts sampling, while it equals row_31 it stops.
			string start = (string)FindResource("row_184");
			string stop = (string)FindResource("row_31");
			cnt = 0;

			if (startButton.Content.ToString() == start)
			{
				running = true;
				// start data collection thread

				thread = new Thread(Timer1_Tick);
				thread.Start();
				prevTime = DateTime.Now;

				rawinput.OnMouseMove += new RawInput.DeviceMouseMoveEventHandler(rawinput_MouseMove);

				// 버튼 클릭시 "시작"을 "정지"로 수정함
				startButton.Content = stop;
			}
			else if (startButton.Content.ToString() == stop) {
				running = false;
				// wait fot worker thread to exit
				startButton.IsEnabled = false;
				// Blocks the UI thread until the worker ends its current one-second sleep and sees
				// running false.
				thread.Join();
				startButton.IsEnabled = true;

				startButton.Content = start;

				currentLabel.Content = "0";

				rawinput.OnMouseMove -= new RawInput.DeviceMouseMoveEventHandler(rawinput_MouseMove);
			}
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (rateSelect != null && rateSelect.SelectedItem != null)
				if (GraphOfData != null)
					GraphOfData.SetTheScale(rateSelect.SelectedIndex);
		}
		private void pollingRateChart_Loaded(object sender, RoutedEventArgs e) {
				
		}

		private void StartButton(object sender, RoutedEventArgs e) {
			clearButton.IsEnabled = true;
			startAndStop();
		}
		private void CloseTheWindow(object sender, RoutedEventArgs e) {
			this.Close();
		}
		private void ClearButton(object sender, RoutedEventArgs e) {
			initThePara();
		}
		public void initThePara() {
			clearButton.IsEnabled = false;
			// Stops a running measurement first, so the worker and handler don't keep feeding the
			// graph being replaced.
			if (startButton.Content.ToString() != (string)FindResource("row_184"))
				startAndStop();
			cnt = 0;
			cntMax = 0;
			currentLabel.Content = "0";
			maxLabel.Content = "0";
			// Index 3 matches Plot's default scale; on load GraphOfData is still null, so the
			// selection handler skips rescaling.
			rateSelect.SelectedIndex = 3;
			GraphOfData = new Plot(chart);
		}
		
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			rawinput.OnMouseMove -= new RawInput.DeviceMouseMoveEventHandler(rawinput_MouseMove);
			running = false;
		}
	}
}
