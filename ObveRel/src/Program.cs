/*
 * Copies a wwwroot folder, found under the path in the first command-line argument, into
 * C:\inetpub\wwwroot, but only when C:\inetpub exists; otherwise an error dialog asks the user to
 * install IIS first. DirectoryCopy walks the tree recursively, overwriting existing files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ObveRel
{
    class Program
    {
        static void Main(string[] args)        
        {
            DirectoryInfo inetpub_folder = new DirectoryInfo(@"C:\inetpub");
            if (!inetpub_folder.Exists)
            {
                String Not_found = "IIS(インターネットインフォメーションサービス)をインストールしてからpic2mapをインストールしてください。";
                MessageBox.Show(Not_found, "Install Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Quotes are stripped before "\wwwroot" is appended, so "D:\setup" becomes
                // D:\setup\wwwroot.
                DirectoryCopy(args[0].Replace("\"", "") + @"\wwwroot", @"C:\inetpub\wwwroot" );
            }            
        }

        static private void DirectoryCopy(string src_str, string dest_str)
        { 
 
           DirectoryInfo src_dir = new DirectoryInfo(src_str);
           if (!src_dir.Exists)
           {
              MessageBox.Show("ERROR:" + src_str + " doesn’t exist!");
              return;
           }

           DirectoryInfo dest_dir = new DirectoryInfo(dest_str);

           // Source attributes are copied only onto a newly created folder, after Refresh updates
           // its cached state.
           if (!dest_dir.Exists)
           {
              dest_dir.Create();
              dest_dir.Refresh();
              dest_dir.Attributes = src_dir.Attributes;
           }
           foreach (FileInfo fi in src_dir.GetFiles())
           {
              // Passing true overwrites files that already exist at the destination.
              fi.CopyTo(dest_dir.FullName + @"\" + fi.Name, true);
           }

           foreach (DirectoryInfo dir in src_dir.GetDirectories())
           {
              // Each subfolder recurses with the matching destination path.
              DirectoryCopy(dir.FullName, dest_dir.FullName + @"\" + dir.Name);
           }
        }       
    }
}
