using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartCreatesTheSaveFolderAndOptionsWithCompanyIdZero()
    {
        Play.Start();
        Assert.True(Directory.Exists(Path.Combine(Play.SaveDir, "savegames")));
        Assert.Equal(0, new ES3File("options.json").Load<int>("maxCompanyId"));
        Assert.True(Host.Find("Canvas/mainMenu/startMenu").activeInHierarchy);
    }
}
