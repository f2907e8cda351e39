using Android;
using Android.Views;
using Android.Widget;
using Xunit;
using Zentenex;

public class MainActivityTests
{
	[Fact]
	public void StartShowsOnlyOnAndTheStatusLine ()
	{
		var activity = Phone.Launch (typeof (MainActivity).Assembly);
		var on = activity.FindViewById<Button> (Resource.Id.MyButton);
		Assert.Equal ("On", on.Text);
		Assert.Equal (ViewStates.Visible, on.Visibility);
		Assert.Equal (ViewStates.Visible, activity.FindViewById<TextView> (Resource.Id.Dane).Visibility);
		foreach (var id in new[] { Resource.Id.MyButtonRadio, Resource.Id.MHZ, Resource.Id.volume, Resource.Id.seekBar1, Resource.Id.MuteButton })
			Assert.Equal (ViewStates.Invisible, activity.FindViewById<View> (id).Visibility);
		Assert.Equal ("Włącz dźwięk", activity.FindViewById<Button> (Resource.Id.MuteButton).Text);
		Assert.Equal (15, activity.FindViewById<SeekBar> (Resource.Id.seekBar1).Max);
	}
}
