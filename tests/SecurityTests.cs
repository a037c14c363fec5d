/*
 * Tests user accounts and roles. UserAccountModule saves accounts encrypted to Accounts.json in a
 * per-test temporary directory, rejects an altered file, restores roles and permissions on reload
 * and saves role changes. ActiveUserAccountModule signs users in and out, together with
 * DeviceSecuritySettingsProviderModule. The constructor and Dispose both call
 * FusionEngineReset.Clear, so shared engine state neither leaks in nor out. Files are written on
 * DoSlowWork, and SaveFile shows whether a change is waiting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELDEVIA.Fusion.Core;
using TELDEVIA.Fusion.Languages.Interfaces;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.Fusion.Security.Interfaces;
using TELDEVIA.Fusion.Security.Modules;
using Xunit;

namespace Tests
{
    [Collection("Engine")]
    public class SecurityTests : IDisposable
    {
        private static readonly UserPermission Measure = new UserPermission { Name = "Measure" };
        private static readonly UserPermission Configure = new UserPermission { Name = "Configure" };

        private class OperatorRole : UserRole
        {
            public OperatorRole() { Name = new LocalString("Operator"); Permissions = new List<UserPermission> { Measure }; }
        }

        /// <summary>
        /// DowngradedRole gives DowngradeFromRole the role to fall back to, which is the operator
        /// instance passed in.
        /// </summary>
        private class SupervisorRole : UserRole, IDowngradable
        {
            private readonly UserRole _lower;
            public SupervisorRole(UserRole lower) { _lower = lower; Name = new LocalString("Supervisor"); Permissions = new List<UserPermission> { Measure, Configure }; }
            public UserRole DowngradedRole() => _lower;
        }

        private class Feature : IRestrictable
        {
            /// <summary>
            /// Records every account passed to CheckPermissions, including null, so the order of
            /// checks can be asserted.
            /// </summary>
            public readonly List<UserAccount> Checks = new List<UserAccount>();
            public void CheckPermissions(UserAccount currentUser) => Checks.Add(currentUser);
        }

        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private string AccountsFile => Path.Combine(_dir, "Accounts.json");

        public SecurityTests()
        {
            Directory.CreateDirectory(_dir);
            FusionEngineReset.Clear();
        }

        public void Dispose()
        {
            FusionEngineReset.Clear();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Roles come in order: the admin role from the constructor at index 0, the operator at 1
        /// and the supervisor at 2, which is what Roles[1] and Roles[2] below rely on.
        /// InitializeModule comes last so that accounts read from the file can find these roles.
        /// </summary>
        private UserAccountModule NewAccountModule(UserRole operatorRole)
        {
            var module = new UserAccountModule(_dir, new AdminRole());
            module.AddRole(operatorRole);
            module.AddRole(new SupervisorRole(operatorRole));
            module.InitializeModule();
            return module;
        }

        private static UserAccount NewAccount(UserRole role) =>
            new UserAccount { Name = "alice", Password = "s3cret!", GlobalId = "7", Roles = new List<UserRole> { role } };

        [Fact]
        public void AccountsAreSavedEncryptedAndReloaded()
        {
            var module = NewAccountModule(new OperatorRole());
            module.CreateNewAccount(NewAccount(module.Roles[1]));
            // DoSlowWork writes the file. The text checks then show that neither the name nor the
            // password appears in plain text.
            module.DoSlowWork();

            var text = File.ReadAllText(AccountsFile);
            Assert.DoesNotContain("alice", text);
            Assert.DoesNotContain("s3cret!", text);

            // A new module with a new OperatorRole instance must still restore the saved role name
            // and its permissions.
            var reloaded = NewAccountModule(new OperatorRole());
            var account = reloaded.Accounts.Single();
            Assert.Equal("alice", account.Name);
            Assert.True(account.IsValidPassword("s3cret!"));
            Assert.Equal("Operator", account.Roles.Single().Name.TextKey);
            Assert.True(account.HasPermission(Measure));
            Assert.False(account.HasPermission(Configure));
        }

        [Fact]
        public void TamperedAccountsFileIsRejected()
        {
            var module = NewAccountModule(new OperatorRole());
            module.CreateNewAccount(NewAccount(module.Roles[1]));
            module.DoSlowWork();
            // Altering the spelling of GlobalId in the file must make loading fail as a whole: the
            // event reports true and no account is kept.
            File.WriteAllText(AccountsFile, File.ReadAllText(AccountsFile).Replace("GlobalId", "GlobalID"));

            // No extra roles are added here. The handler is attached before InitializeModule
            // because loading happens there.
            var reloaded = new UserAccountModule(_dir, new AdminRole());
            bool? error = null;
            reloaded.LoadAccountsCompletedEvent += e => error = e;
            reloaded.InitializeModule();
            Assert.True(error);
            Assert.Empty(reloaded.Accounts);
        }

        [Fact]
        public void AccountsReloadedAfterAResetAreStillSavedOnAListChange()
        {
            var module = NewAccountModule(new OperatorRole());
            module.ResetAccounts(new List<UserAccount> { NewAccount(module.Roles[1]) }, false);
            module.DoSlowWork();
            Assert.False(module.SaveFile);

            // Removing an account from the Accounts list must set SaveFile again. The module
            // therefore has to watch the list it was given by ResetAccounts.
            module.Accounts.Remove(module.Accounts.Single());
            Assert.True(module.SaveFile);
        }

        /// <summary>
        /// 40 days since the change against a 30-day expiry forces a change, and 10 days does not.
        /// With 0, SetPasswordExpirationDays is skipped, and even 400 days forces nothing.
        /// </summary>
        [Theory]
        [InlineData(40, 30, true)]
        [InlineData(10, 30, false)]
        [InlineData(400, 0, false)]
        public void SignInChecksPasswordExpiryAndSignOutClearsAccount(int daysSinceChange, int expiryDays, bool forceChange)
        {
            var settings = new DeviceSecuritySettingsProviderModule();
            var accounts = new UserAccountModule(_dir, new AdminRole());
            var active = new ActiveUserAccountModule();
            DualThreadEngine.AddModule(settings);
            DualThreadEngine.AddModule(accounts);
            DualThreadEngine.AddModule(active);
            // The three modules are initialized together through the static engine, and the
            // class-wide reset clears it afterwards.
            Assert.True(DualThreadEngine.InitializeEngine());
            if (expiryDays > 0) settings.SetPasswordExpirationDays(expiryDays);

            var account = NewAccount(new OperatorRole());
            account.UpdatePassword("n3w!");
            account.PasswordChangeDate = DateTime.Now.AddDays(-daysSinceChange);
            accounts.CreateNewAccount(account);
            var feature = new Feature();
            active.Register(feature);
            var forced = new List<UserAccount>();
            active.ForcePasswordChangeEvent += a => forced.Add(a);
            var changes = new List<UserAccount>();
            active.ActiveUserAccountChanged += a => changes.Add(a);

            active.ActiveUserAccount = accounts.Accounts.Single(a => a.IsValidPassword("n3w!"));
            Assert.Equal(forceChange, forced.Count == 1);
            // IsAccountValid is true while an account is signed in with security enabled, and
            // false once the active account is set to null.
            settings.EnableSecurity();
            Assert.True(settings.IsAccountValid());

            active.ActiveUserAccount = null;
            Assert.False(settings.IsAccountValid());
            Assert.Equal(new[] { account, null }, changes);
            // Checks starts with null because Register checks the feature at once, before anyone
            // signs in, and then once per change of the active account.
            Assert.Equal(new[] { null, account, null }, feature.Checks);
        }

        [Fact]
        public void RoleUpgradeAndDowngradeAreSaved()
        {
            var module = NewAccountModule(new OperatorRole());
            var operatorRole = module.Roles[1];
            var supervisorRole = module.Roles[2];
            module.CreateNewAccount(NewAccount(operatorRole));
            module.DoSlowWork();

            var account = module.Accounts.Single();
            // UpgradeToRole sets SaveFile. After the save, the reloaded account holds only the
            // supervisor role and has gained Configure.
            account.UpgradeToRole(supervisorRole);
            Assert.True(module.SaveFile);
            module.DoSlowWork();
            var reloaded = NewAccountModule(new OperatorRole()).Accounts.Single();
            Assert.Equal("Supervisor", reloaded.Roles.Single().Name.TextKey);
            Assert.True(reloaded.HasPermission(Configure));

            account.DowngradeFromRole(supervisorRole);
            // The fallback comes from SupervisorRole.DowngradedRole, so it is the very
            // operatorRole instance. The next DoSlowWork saves the change.
            Assert.Same(operatorRole, account.Roles.Single());
            module.DoSlowWork();
            Assert.Equal("Operator", NewAccountModule(new OperatorRole()).Accounts.Single().Roles.Single().Name.TextKey);
        }
    }
}
