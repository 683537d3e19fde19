// Stand-in for the app's cloud server: backups of a residence and of its gateways (App/...Backup...,
// App/...HomeAppGatewayName...): backup names, their files (JSON uploads and multipart uploads),
// lists, download of one file, the automatic backup, deletes.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CloudServerStandIn
{
    public static class Backups
    {
        static State S => Program.S;

        public static void Register()
        {
            Program.Map("App/AddHomeAppGatewayName", AddName);
            Program.Map("App/UpdateHomeAppGatewayName", Rename);
            Program.Map("App/DelHomeAppGatewayName", Delete);
            Program.Map("App/GetHomeDataBackupPagger", List);
            Program.Map("App/GetHomeDataBackupUploadListPagger", ListFiles);
            Program.Map("App/UploadHomeAppGatewaySubFiles", r => Upload(r, null));
            Program.Map("App/HomeAppAutoDataBackup", AutoBackup);
            Program.Map("App/DeleteAppBackupFile", DeleteFiles);
            Program.Map("App/DownloadSomeDataBackup", Download);
        }

        /// <summary>The backup a request names (BackupClassId, or a gateway's automatic backup), with the check that it is the caller's</summary>
        static Reply Find(Req r, int level, out Backup backup)
        {
            string id = r.Str("BackupClassId");
            backup = S.Backups.FirstOrDefault(b => b.Id == id);
            if (backup == null && id == string.Empty && r.Bool("IsGatewayAutoBackup") == true)
            {
                string gw = r.Str("GatewayUniqueId");
                backup = S.Backups.FirstOrDefault(b => b.Kind == 3 && b.GatewayUniqueId == gw);
            }
            if (backup == null) return Reply.Code(id == string.Empty ? "ParameterOrEmpty" : "NoRecord");
            var home = S.FindHome(backup.HomeId);
            int have = r.Level(home);
            if (have == 0) return Reply.Code("BackupClassIdNoIsYou");
            return have < level ? Reply.Code("SubAccountNoOperator") : null;
        }

        static Reply HomeFor(Req r, int level, out Home home)
        {
            home = r.Home();
            if (home == null) return Reply.Code(r.Str("HomeId") == string.Empty ? "ParameterOrEmpty" : "NoRecord");
            int have = r.Level(home);
            if (have == 0) return Reply.Code("NoPermission");
            return have < level ? Reply.Code("SubAccountNoOperator") : null;
        }

        static object AddName(Req r)
        {
            var deny = HomeFor(r, 2, out Home home);
            if (deny != null) return deny;
            string name = r.Str("BackupName");
            if (name == string.Empty) return Reply.Code("ParameterOrEmpty");
            int kind = r.Int("ManualBackupType", 0);
            string gw = r.Str("GatewayUniqueId");
            if (S.Backups.Any(b => b.HomeId == home.Id && b.Kind == kind && b.Name == name && (b.GatewayUniqueId ?? string.Empty) == gw)) return Reply.Code("Exist");
            var backup = new Backup { Id = State.NewId(), HomeId = home.Id, Kind = kind, Name = name, GatewayUniqueId = gw, CreatedOnUtc = State.Now() };
            return Accounts.Change(() => S.Backups.Add(backup), new JObject { ["BackupClassId"] = backup.Id });
        }

        static object Rename(Req r)
        {
            var deny = Find(r, 2, out Backup backup);
            if (deny != null) return deny;
            string name = r.Str("BackupName");
            if (name == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (S.Backups.Any(b => b != backup && b.HomeId == backup.HomeId && b.Kind == backup.Kind && b.Name == name && b.GatewayUniqueId == backup.GatewayUniqueId))
            {
                return Reply.Code("ZbAppBackTypeEntityBackupNameExists");
            }
            return Accounts.Change(() => backup.Name = name);
        }

        static object Delete(Req r)
        {
            var deny = Find(r, 2, out Backup backup);
            if (deny != null) return deny;
            return Accounts.Change(() => S.Backups.Remove(backup));
        }

        /// <summary>The backups of one kind (BackupType: 0 app, 1 app automatic, 2 gateway, 3 gateway automatic), newest first</summary>
        static object List(Req r)
        {
            var deny = HomeFor(r, 1, out Home home);
            if (deny != null) return deny;
            int kind = r.Int("BackupType", 0);
            string gw = r.Str("GatewayUniqueId");
            var list = S.Backups.Where(b => b.HomeId == home.Id && b.Kind == kind && (gw == string.Empty || b.GatewayUniqueId == gw))
                .OrderByDescending(b => b.CreatedOnUtc)
                .Select(b => new JObject
                {
                    ["IsAutoBack"] = b.Kind == 1 || b.Kind == 3 ? 1 : 0,
                    ["BackupName"] = b.Name,
                    ["GatewayUniqueId"] = b.GatewayUniqueId,
                    ["Id"] = b.Id,
                    ["CreatedOnUtc"] = b.CreatedOnUtc
                });
            return Reply.Ok(Program.Pager(list, r));
        }

        static object ListFiles(Req r)
        {
            var deny = Find(r, 1, out Backup backup);
            if (deny != null) return deny;
            return Reply.Ok(Program.Pager(backup.Files.Select(f => new { BackupFileName = f.Name, f.Id, f.CreatedOnUtc }), r));
        }

        /// <summary>Stores the files of UploadSubFileLists (JSON, or the form fields and file part of a multipart upload)</summary>
        static object Upload(Req r, Backup backup)
        {
            if (backup == null)
            {
                var deny = Find(r, 2, out backup);
                if (deny != null) return deny;
            }
            var files = r.Tok("UploadSubFileLists") as JArray;
            if (files == null || files.Count == 0) return Reply.Code("ParameterOrEmpty");
            var b = backup;
            return Accounts.Change(() =>
            {
                for (int i = 0; i < files.Count; i++)
                {
                    string name = files[i]["BackupFileName"]?.ToString() ?? string.Empty;
                    string content = files[i]["BackupFileContent"]?.ToString() ?? string.Empty;
                    if (content == string.Empty && i < r.Files.Count) content = Convert.ToBase64String(r.Files[i]);
                    if (name == string.Empty) continue;
                    b.Files.RemoveAll(f => f.Name == name);
                    b.Files.Add(new BackupFile { Id = State.NewId(), Name = name, Content = content, CreatedOnUtc = State.Now() });
                }
            });
        }

        /// <summary>The residence's automatic backup (kind 1), made on its first upload</summary>
        static object AutoBackup(Req r)
        {
            var deny = HomeFor(r, 2, out Home home);
            if (deny != null) return deny;
            var backup = S.Backups.FirstOrDefault(b => b.HomeId == home.Id && b.Kind == 1);
            if (backup == null)
            {
                backup = new Backup { Id = State.NewId(), HomeId = home.Id, Kind = 1, Name = "AutoBackup", GatewayUniqueId = string.Empty, CreatedOnUtc = State.Now() };
                S.Backups.Add(backup);
            }
            return Upload(r, backup);
        }

        static object DeleteFiles(Req r)
        {
            var deny = Find(r, 2, out Backup backup);
            if (deny != null) return deny;
            var names = r.StrList("DeleteFileNameLists");
            return Accounts.Change(() => backup.Files.RemoveAll(f => names.Contains(f.Name)));
        }

        /// <summary>One file of a backup, its bytes as they were uploaded</summary>
        static object Download(Req r)
        {
            var deny = Find(r, 1, out Backup backup);
            if (deny != null) return deny;
            var file = backup.Files.FirstOrDefault(f => f.Name == r.Str("BackupFileName"));
            if (file == null) return Reply.Code("NoRecord");
            return Convert.FromBase64String(file.Content ?? string.Empty);
        }
    }
}
