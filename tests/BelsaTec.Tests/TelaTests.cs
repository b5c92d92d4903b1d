/*
 * Drives the installation window through reflection. Campo reads a private control or field by
 * name, and Chamar invokes a private event handler by name with the given sender and arguments.
 * The tests cover the version lists filled on load, and how the mode and station-type radio
 * buttons enable and clear the options. They also cover the guard against starting a second
 * installation, the error path that logs and warns from the installation thread, and the overload
 * that ControlThreadHelper picks.
 */
using BelsaTec.Regras;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BelsaTec.Tests
{
    public class TelaTests : Cenario
    {
        [Fact]
        public void Load_PreencheAsVersoesDoServidorComAMaisRecenteSelecionada()
        {
            using (var tela = new frmInstalacao())
            {
                // The combo boxes are empty until the Load handler runs. After it runs, each holds
                // two versions with the value "-2" selected.
                Chamar(tela, "frmInstalacao_Load", tela, EventArgs.Empty);

                foreach (var combo in new[] { "cboVersaoAdm", "cboVersaoPDV" })
                {
                    var cbo = Campo<ComboBox>(tela, combo);
                    Assert.Equal(2, cbo.Items.Count);
                    Assert.Equal("-2", cbo.SelectedValue);
                }
            }
        }

        [Fact]
        public void Atualizacao_ForcaEstacaoELimpaOpcoesDeServidor()
        {
            using (var tela = new frmInstalacao())
            {
                // Setting Checked raises the controls' change events, so these assignments alone
                // reach the form's logic, unlike the tests that call the Click handlers by hand.
                Campo<RadioButton>(tela, "rbServidor").Checked = true;
                Campo<CheckBox>(tela, "cbSqlLocalDB").Checked = true;
                Campo<CheckBox>(tela, "chkVendaFlex").Checked = true;

                // Switching to update mode must force the client station, disable the station
                // group, clear LocalDB and disable network setup. The chkVendaFlex box keeps its
                // checked state.
                Campo<RadioButton>(tela, "rbAtualizacao").Checked = true;

                Assert.Equal("Atualizador do sistema", Campo<Label>(tela, "lblTitle").Text);
                Assert.True(Campo<RadioButton>(tela, "rbCliente").Checked);
                Assert.False(Campo<GroupBox>(tela, "gbTipoEstacao").Enabled);
                Assert.False(Campo<CheckBox>(tela, "cbSqlLocalDB").Checked);
                Assert.False(Campo<CheckBox>(tela, "cbConfigRede").Enabled);
                // Na atualização o VendaFlex e o Monitor continuam disponíveis, com o caminho do VendaFlex
                Assert.True(Campo<CheckBox>(tela, "chkVendaFlex").Enabled);
                Assert.True(Campo<CheckBox>(tela, "chkVendaFlex").Checked);
                Assert.True(Campo<TextBox>(tela, "txtCaminhoArquivosFlex").Enabled);
            }
        }

        [Fact]
        public void NovaInstalacao_RedeSoNoAdministrativoServidor_MonitorEVendaFlexSoNoServidor()
        {
            using (var tela = new frmInstalacao())
            {
                var cbAdm = Campo<CheckBox>(tela, "cbAdm");
                var cbConfigRede = Campo<CheckBox>(tela, "cbConfigRede");
                var chkMonitor = Campo<CheckBox>(tela, "chkMonitorSistema");

                // The Click handler is called by hand because setting Checked does not raise
                // Click.
                cbAdm.Checked = true;
                Chamar(tela, "cbAdm_Click", cbAdm, EventArgs.Empty);
                Assert.True(Campo<ComboBox>(tela, "cboVersaoAdm").Enabled);
                Assert.False(cbConfigRede.Enabled);

                Campo<RadioButton>(tela, "rbServidor").Checked = true;
                Chamar(tela, "rbServidor_Click", tela, EventArgs.Empty);
                Assert.True(cbConfigRede.Enabled);
                Assert.True(chkMonitor.Enabled);

                // Checking the monitor first shows that going back to client both disables it and
                // unchecks it.
                chkMonitor.Checked = true;
                Campo<RadioButton>(tela, "rbCliente").Checked = true;
                Chamar(tela, "rbCliente_Click", tela, EventArgs.Empty);
                Assert.False(cbConfigRede.Enabled);
                Assert.False(chkMonitor.Enabled);
                Assert.False(chkMonitor.Checked);

                // O LocalDB só fica disponível, e marcado, com o PDV marcado
                var cbPDV = Campo<CheckBox>(tela, "cbPDV");
                cbPDV.Checked = true;
                Chamar(tela, "cbPDV_Click", tela, EventArgs.Empty);
                Assert.True(Campo<CheckBox>(tela, "cbSqlLocalDB").Enabled);
                Campo<CheckBox>(tela, "cbSqlLocalDB").Checked = true;
                // Unchecking cbPDV must also clear the LocalDB box that was checked above.
                cbPDV.Checked = false;
                Chamar(tela, "cbPDV_Click", tela, EventArgs.Empty);
                Assert.False(Campo<CheckBox>(tela, "cbSqlLocalDB").Checked);
            }
        }

        [Fact]
        public void Iniciar_ComInstalacaoEmAndamento_NaoIniciaOutra()
        {
            using (var tela = new frmInstalacao())
            using (var fim = new ManualResetEvent(false))
            {
                Chamar(tela, "frmInstalacao_Load", tela, EventArgs.Empty);
                // A thread blocked on the event stays alive, so the form sees an installation in
                // progress.
                var emAndamento = new Thread(() => fim.WaitOne());
                emAndamento.Start();
                // The thread is stored in the private _thread field, where the test later looks
                // for any replacement.
                typeof(frmInstalacao).GetField("_thread", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tela, emAndamento);
                Campo<CheckBox>(tela, "cbAdm").Checked = true;

                Chamar(tela, "btnAtualizar_Click", tela, EventArgs.Empty);

                // The field is read while the blocked thread is still alive. The event is then
                // released and the thread joined, so it does not outlive the test.
                var atual = Campo<Thread>(tela, "_thread");
                fim.Set();
                emAndamento.Join();
                Assert.Same(emAndamento, atual);
            }
        }

        [Fact]
        public void Iniciar_ErroNoAdministrativo_VaiParaOLogEAvisaSemEncerrarOInstalador()
        {
            using (var tela = new frmInstalacao())
            {
                Chamar(tela, "frmInstalacao_Load", tela, EventArgs.Empty);
                // Uma pasta no lugar do Lansazo.exe: o download do Administrativo falha
                Directory.CreateDirectory(@"C:\Lansazo\Administrativo\Lansazo.exe");
                // Deleting the log leaves only the entries written by this run, so the later check
                // cannot match an older error.
                File.Delete(FileLog.ArquivoLog);
                Campo<CheckBox>(tela, "cbAdm").Checked = true;

                Chamar(tela, "btnAtualizar_Click", tela, EventArgs.Empty);

                // O aviso abre na thread da instalação; por índice, a lista pode crescer enquanto é lida
                Form aviso = null;
                // 600 tries of 100 ms each wait up to about 60 seconds for the warning form.
                for (int i = 0; i < 600 && aviso == null; i++)
                {
                    Thread.Sleep(100);
                    for (int j = 0; j < Application.OpenForms.Count; j++)
                    {
                        if (Application.OpenForms[j].Text == "Concluído com Avisos")
                        {
                            aviso = Application.OpenForms[j];
                        }
                    }
                }
                Assert.NotNull(aviso);
                // The warning belongs to the installation thread, so it is closed through Invoke.
                // The installation thread must then finish within 10 seconds.
                aviso.Invoke((MethodInvoker)aviso.Close);
                Assert.True(Campo<Thread>(tela, "_thread").Join(10000));
                // The log must name the form and the method of the failing step.
                Assert.Contains("frmInstalacao - IniciarProcesso", File.ReadAllText(FileLog.ArquivoLog));
            }
        }

        [Fact]
        public void ControlThreadHelper_ChamaSoASobrecargaQueCabeNosParametros()
        {
            // Invalidate tem sobrecargas de um parâmetro de tipos diferentes
            ControlThreadHelper.ExecuteMethod(txtInfo, "Invalidate");
            // With a bool argument, only Invalidate(bool) fits among the one-parameter overloads.
            // The test passes as long as neither call throws.
            ControlThreadHelper.ExecuteMethodWithParam(txtInfo, "Invalidate", true);
        }

        [Fact]
        public void VendaFlex_IpsNaNovaInstalacao_CaminhoNaAtualizacao()
        {
            using (var tela = new frmInstalacao())
            {
                var chkVendaFlex = Campo<CheckBox>(tela, "chkVendaFlex");
                chkVendaFlex.Checked = true;

                // In a new installation the IP boxes are editable and the path box is disabled. In
                // update mode this flips.
                Chamar(tela, "chkVendaFlex_Click", chkVendaFlex, EventArgs.Empty);
                Assert.False(Campo<TextBox>(tela, "txtIpInterno").ReadOnly);
                Assert.False(Campo<TextBox>(tela, "txtCaminhoArquivosFlex").Enabled);

                Campo<RadioButton>(tela, "rbAtualizacao").Checked = true;
                // The handler is called again after the mode changes, and it now sets the boxes
                // for update mode.
                Chamar(tela, "chkVendaFlex_Click", chkVendaFlex, EventArgs.Empty);
                Assert.True(Campo<TextBox>(tela, "txtIpInterno").ReadOnly);
                Assert.True(Campo<TextBox>(tela, "txtCaminhoArquivosFlex").Enabled);
            }
        }
    }
}
