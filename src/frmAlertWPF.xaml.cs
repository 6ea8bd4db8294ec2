/*
 * Shows a WPF message window; SetPrompt sets its text, and clicking OK ends the whole process.
 */
using System;
using System.Windows;

namespace BRANDdirektLT
{
	/// <summary>
	/// Interaction logic for frmAlertWPF.xaml
	/// </summary>
	public partial class frmAlertWPF : Window
	{
		public frmAlertWPF()
		{
			this.InitializeComponent();
		}

		public void SetPrompt(string prompt)
		{
			this.RunMessage.Text = prompt;
		}

		private void btnYes_Click(object sender, RoutedEventArgs e)
		{
			Environment.Exit(0);
		}
	}
}
