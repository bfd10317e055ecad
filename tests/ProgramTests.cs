/*
 * Runs the built program as a separate dotnet process, one SQL statement per run, and checks its
 * exit code and its combined output. Runs that share a temporary folder must see each other's
 * tables.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    // Runs the program as its user does: one statement on standard input, in the folder mapa.
    static (int izhod, string izpis) Zazeni(string mapa, string sqlUkaz)
    {
        var zacetek = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Baza_beriUkaz.dll"))
        {
            WorkingDirectory = mapa,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        using var proces = Process.Start(zacetek);
        proces.StandardInput.WriteLine(sqlUkaz);
        // Closing stdin sends end of input after the one statement.
        proces.StandardInput.Close();
        // Reading stderr asynchronously while stdout is drained stops either full pipe from
        // blocking the child.
        var napaka = proces.StandardError.ReadToEndAsync();
        string izpis = proces.StandardOutput.ReadToEnd() + napaka.Result;
        proces.WaitForExit();
        return (proces.ExitCode, izpis);
    }

    [Fact]
    public void UkaziOstanejoInSelectIzpiseVrstice()
    {
        string mapa = Directory.CreateTempSubdirectory().FullName;
        Assert.Equal(0, Zazeni(mapa, "CREATE TABLE t(a, b)").izhod);
        Assert.Equal(0, Zazeni(mapa, "INSERT INTO t VALUES (1, 'x'), (2, 'y')").izhod);
        // Each row ends its values with " : " and then a newline, after the prompt.
        Assert.Equal((0, "Vnesi SQL ukaz: 1 : x : \n2 : y : \n"), Zazeni(mapa, "SELECT a, b FROM t"));
    }

    [Fact]
    public void NapacenUkazKoncaSNapakoBazaOstaneUporabna()
    {
        string mapa = Directory.CreateTempSubdirectory().FullName;
        var (izhod, izpis) = Zazeni(mapa, "SELEC 1");
        Assert.NotEqual(0, izhod);
        Assert.Contains("near \"SELEC\": syntax error", izpis);
        // A later statement in the same folder still succeeds after the failed one.
        Assert.Equal(0, Zazeni(mapa, "CREATE TABLE t(a)").izhod);
    }
}
