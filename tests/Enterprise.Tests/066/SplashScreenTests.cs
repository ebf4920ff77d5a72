/*
 * Checks two splash windows end to end by finding their forms in Application.OpenForms by name: a
 * SplashScreen that shows a built-in image with a progress bar, and a SplashMovie that shows a
 * header. Each test asserts that the form exists once while shown and is disposed after it is
 * hidden or ended.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalvoVan.Std.Windows.Forms.SplashScreen;
using Xunit;

namespace Enterprise.Tests.Part066
{
    public class SplashScreenTests
    {
        /// <summary>
        /// Returns an array so a test can assert exactly one match or none; forms are matched by
        /// their Name alone.
        /// </summary>
        private static Form[] Open(string name)
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Name == name).ToArray();
        }

        [Fact]
        public void SplashScreenShowsTheToolsImageWithItsProgressUntilHidden()
        {
            SplashScreen splash = new SplashScreen();
            splash.ProgressBarCaption = "Loading...";
            splash.Show(SplashBitmapNames.TranslationUtility);
            Form form = Assert.Single(Open("SplashForm"));
            try
            {
                Assert.Equal(new Size(320, 200), form.Size);
                // The bar goes to the default place near the image's bottom-right corner.
                Assert.Equal(320 - 182 - 5, splash.ProgressBarX);
                // The two steps add up to 105, yet the position is expected to be 100, so stepping
                // past the end stops there.
                splash.StepProgress(95);
                splash.StepProgress(10);
                Assert.Equal(100, splash.ProgressBarPosition);
            }
            finally
            {
                splash.Hide();
            }
            // Closed, not only hidden: its message loop and thread end with it.
            Assert.True(form.IsDisposed);
            Assert.Empty(Open("SplashForm"));
        }

        [Fact]
        public void MovieSplashShowsItsHeaderUntilEnded()
        {
            SplashMovie movie = new SplashMovie();
            int handle = movie.ShowMovie(0, "Converting", null);
            Form form = Assert.Single(Open("FrmSplashMovie"));
            Assert.Equal(new Size(300, 130), form.Size);
            // The header text is looked for among the children of the form's first control, not
            // among the form's own controls.
            Assert.Contains(form.Controls[0].Controls.Cast<Control>(), c => c.Text == "Converting");

            movie.EndMovie(handle);
            Assert.True(form.IsDisposed);
            // An ended movie's handle is unknown: the calls do nothing.
            movie.SetMovieStatus(handle, "done");
        }
    }
}
