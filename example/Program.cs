/*
 * Gets an instance, saves two departments, reads one back, lists all, deletes one, and disposes
 * the instance. Each Depupdate hands back a key through its out parameter, and the later calls
 * take that key. ErrMsg is read right after a call returns false.
 */
using System;
using System.Collections;
using System.Data;
using PersonSvr;

// What a caller of PersonSvr does: get an instance, save two departments, read one back, list
// them, delete one, and release the instance.
class Program
{
    static int Main()
    {
        CInterface db = CInterface.instance("");
        if (db == null)
        {
            Console.WriteLine("instance failed: is config.xml beside PersonSvr.dll and the database up?");
            return 1;
        }
        string first, second;
        // Because of the short-circuit ||, a failed first save means the second is never
        // attempted.
        if (!db.Depupdate(new Hashtable { { "depname", "内科" }, { "visible", "1" } }, out first)
            || !db.Depupdate(new Hashtable { { "depname", "外科" }, { "visible", "1" } }, out second))
        {
            Console.WriteLine("Depupdate: " + db.ErrMsg);
            return 1;
        }
        Hashtable entry;
        // The key that the first Depupdate returned is the one used here.
        if (db.getDepDataEntry(first, out entry))
            Console.WriteLine("read back: " + entry["depid"] + " " + entry["depname"]);
        DataTable dt;
        if (db.getDep(out dt))
            foreach (DataRow row in dt.Rows)
                Console.WriteLine("department: " + row["depid"] + " " + row["depname"]);
        // Only the second department is deleted, so the first one stays in the database after each
        // run.
        if (!db.Depdelete(second))
            Console.WriteLine("Depdelete: " + db.ErrMsg);
        db.Dispose();
        return 0;
    }
}
