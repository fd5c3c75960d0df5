// Stand-in for the Unity player (the host program): opens the launch scene and runs frames until LaunchScene's choice is active.
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main()
    {
        // The launch scene holds one object carrying Launch and LaunchScene; other scenes are not written.
        Player.SceneBuilder = name =>
        {
            if (name == "Launch")
            {
                var go = new GameObject("Launch");
                go.AddComponent<Launch>();
                go.AddComponent<LaunchScene>();
            }
        };
        SceneManager.LoadScene("Launch");
        for (int i = 0; i < 600 && SceneManager.GetActiveScene().name is "" or "Launch"; i++)
        {
            Player.Frame(1f / 60);
        }
        for (int i = 0; i < 10; i++)
        {
            Player.Frame(1f / 60);
        }
        System.Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        return 0;
    }
}
