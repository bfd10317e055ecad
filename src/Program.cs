/*
 * Reads one SQL statement from the console, runs it against a local SQLite file and prints every
 * returned row with its columns joined by " : ", pausing for a key press after each tenth row; the
 * reader and connection are closed in finally even if the query throws.
 */
using System;
using System.Data.SQLite;

namespace Baza_beriUkaz
{
    class Program
    {
        static void Main(string[] args)
        {
            string povezava = "Data Source=E:\\baze\\posizp.sqlite;Version=3;";
            SQLiteConnection povezavaSQLite = new SQLiteConnection(povezava);
            SQLiteCommand ukazSQLite = new SQLiteCommand();
            SQLiteDataReader bralecSQLite = null;
            Console.Write("Vnesi SQL ukaz: ");
            string sqlUkaz = Console.ReadLine();
            ukazSQLite.Connection = povezavaSQLite;
            ukazSQLite.CommandType = System.Data.CommandType.Text;
            ukazSQLite.CommandText = sqlUkaz;
            try
            {
                povezavaSQLite.Open();
                bralecSQLite = ukazSQLite.ExecuteReader();
                int i = 0;
                // A statement that returns no rows skips this loop entirely.
                while (bralecSQLite.Read())
                {
                    i++;
                    for (int k = 0; k < bralecSQLite.FieldCount; k++)
                    {

                        Console.Write(bralecSQLite[k] + " : ");
                    }
                    Console.WriteLine();
                    // With i counting rows from 1, output waits after rows 10, 20, 30 and so on.
                    if (i % 10 == 0)
                        Console.ReadKey();
                }
            }
            finally
            {
                // Open or ExecuteReader can throw before bralecSQLite is assigned, so it may still
                // be null here.
                if (bralecSQLite != null)
                {
                    bralecSQLite.Close();
                }
                if (povezavaSQLite != null)
                {
                    povezavaSQLite.Close();
                }
            }
        }
    }
}
