/*
 * Opens the SQL message form with the LocalDB flag off and then on. Each dialog must close by
 * itself, and the SQL Express installer must be on disk afterwards.
 */
using System.IO;
using Xunit;

namespace BelsaTec.Tests
{
    public class SqlTests : Cenario
    {
        [Fact]
        public void FormMensagemSQL_BaixaOInstaladorDoSqlESeFecha()
        {
            foreach (var localDB in new[] { false, true })
            {
                using (var form = new FormMensagemSQL(localDB))
                {
                    // ShowDialog returns only once the form has closed itself, so the test would
                    // hang if it never closed.
                    form.ShowDialog();
                    Assert.False(form.Visible);
                }
            }

            Assert.True(File.Exists(@"C:\Lansazo_Install\SQLEXPR_x64_ENU.exe"));
        }
    }
}
