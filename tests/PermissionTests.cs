/*
 * Checks the Android permission example on a simulated device: what is asked at start, the grant
 * button that asks once and then runs the granted branch, the denied case and the numbered request
 * methods. Start clears the device's granted and requested lists, sets whether the dialog grants,
 * and sends standard error to a StringWriter that collects what the scripts log.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PermissionTests
{
	const string Read = "android.permission.READ_EXTERNAL_STORAGE";

	// Starts the game on a device that has granted nothing; gives what the scripts log.
	static StringWriter Start(bool grantAtDialog)
	{
		AndroidDevice.Granted.Clear();
		AndroidDevice.Requests.Clear();
		AndroidDevice.GrantAtDialog = grantAtDialog;
		StringWriter log = new StringWriter();
		// Console.SetError is process-wide, so each Start replaces the writer the test before it
		// used.
		System.Console.SetError(log);
		Host.Start();
		return log;
	}

	[Fact]
	public void AtStartStoragePermissionIsAsked()
	{
		Start(true);
		Assert.Equal(new[] { "android.permission.WRITE_EXTERNAL_STORAGE" }, AndroidDevice.Requests);
	}

	[Fact]
	public void GrantButtonAsksOnceThenTheGrantedBranchRuns()
	{
		StringWriter log = Start(true);
		Host.Execute("click Extras/Permissions/Grant");
		Assert.Contains(Read, AndroidDevice.Requests);
		Assert.Contains("Browsing Gallery...", log.ToString());
		int requests = AndroidDevice.Requests.Count;
		// A second click finds the permission granted: no new request, yet the gallery branch runs
		// again.
		Host.Execute("click Extras/Permissions/Grant");
		Assert.Equal(requests, AndroidDevice.Requests.Count);
		Assert.Equal(2, log.ToString().Split("Browsing Gallery...").Length - 1);
	}

	[Fact]
	public void DeniedAtTheDialogTheGalleryStaysClosed()
	{
		StringWriter log = Start(false);
		Host.Execute("click Extras/Permissions/Grant");
		Host.Execute("click Extras/Permissions/Browse");
		Assert.DoesNotContain(Read, AndroidDevice.Granted);
		Assert.DoesNotContain("Browsing Gallery...", log.ToString());
		Assert.Contains("Missing permission to browse device gallery", log.ToString());
	}

	[Fact]
	public void NumberedRequestsFitTheirPermissionInTheArray()
	{
		Start(true);
		AndroidPermissionsUsageExample example = GameObject.Find("Extras/Permissions").GetComponent<AndroidPermissionsUsageExample>();
		example.onRequestStorageClicked1();
		example.onRequestStorageClicked2();
		// The two numbered requests add two to the one made at start.
		Assert.Equal(3, AndroidDevice.Requests.Count);
	}
}
