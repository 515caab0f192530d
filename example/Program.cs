// Does the Android host's part and no more: creates the activity that the head declares and
// runs its create, start and resume, as Android does when the app is launched.
var activity = new PelviVo.Droid.MainActivity();
activity.PerformCreate(null);
activity.PerformStart();
activity.PerformResume();
