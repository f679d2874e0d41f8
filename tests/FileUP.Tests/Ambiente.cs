using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FileUP.Classes;
using Newtonsoft.Json;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("FileUP.Tests.Ordem", "FileUP.Tests")]
[assembly: TestFramework("FileUP.Tests.UmaThread", "FileUP.Tests")]

namespace FileUP.Tests
{
    // O ambiente de uma execução: a pasta do stand-in (FILEUP_RUN), o config.json de exemplo com pastas novas
    internal class Ambiente
    {
        /// <summary>
        /// Folder of this run. Recebidos reads recebidos.jsonl from it, one JSON object per line.
        /// </summary>
        public static readonly string Run = Environment.GetEnvironmentVariable("FILEUP_RUN");
        /// <summary>
        /// The same AppData folder where the program reads config.json and writes lotes2.5.json.
        /// </summary>
        public static readonly string PastaDados = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/Infordoc Gestão Documental/";
        /// <summary>
        /// Valid 44-character keys. At offset 20 the first holds "55" and the second "57", so they
        /// take the NF-e and CT-e paths.
        /// </summary>
        public const string ChaveNFe = "35240512345678000190550010000012341000012345";
        public const string ChaveCTe = "35240598765432000110570010000005671000005672";

        public string Pasta, Entrada, Saida;
        public Configuracoes Config;

        // Escreve o config.json de exemplo (stubs/dados/config.json) apontando para pastas novas e um PFX novo
        public static Ambiente Novo(Action<Configuracoes> ajustar = null)
        {
            // Order matters here. Salvar creates the data folder before lotes2.5.json is deleted,
            // and ajustar runs before saving so its changes reach the file the program reads.
            // @RUN@ in the example becomes the new folder without its trailing slash.
            Ambiente a = new Ambiente { Pasta = Pdfs.NovaPasta() };
            a.Entrada = a.Pasta + "entrada/";
            a.Saida = a.Pasta + "saida/";
            Directory.CreateDirectory(a.Entrada + "erros");
            Directory.CreateDirectory(a.Saida);
            string exemplo = File.ReadAllText(Environment.GetEnvironmentVariable("FILEUP_STUBS") + "/dados/config.json");
            a.Config = JsonConvert.DeserializeObject<Configuracoes>(exemplo.Replace("@RUN@", a.Pasta.TrimEnd('/')));
            a.Config.certificadoPFX = Pdfs.CriarCertificado(a.Pasta, "1234");
            ajustar?.Invoke(a.Config);
            a.Salvar();
            File.Delete(PastaDados + "lotes2.5.json");
            return a;
        }

        public void Salvar()
        {
            Directory.CreateDirectory(PastaDados);
            File.WriteAllText(PastaDados + "config.json", JsonConvert.SerializeObject(Config));
        }

        public static List<Lote> Lotes()
        {
            // Throws if the program has not yet written a lot.
            return JsonConvert.DeserializeObject<List<Lote>>(File.ReadAllText(PastaDados + "lotes2.5.json"));
        }

        // O que o stand-in recebeu, do mais antigo ao mais novo
        public static List<dynamic> Recebidos()
        {
            return File.ReadAllLines(Run + "/recebidos.jsonl").Select(l => (dynamic)JsonConvert.DeserializeObject(l)).ToList();
        }

        // Quantas linhas a consulta traz da API central (novaGen) do stand-in
        public static int Linhas(string sql)
        {
            // Task.Run keeps the wait for .Result off the single test thread, whose context the
            // query would otherwise need in order to continue.
            return JsonConvert.DeserializeObject<dynamic[]>(System.Threading.Tasks.Task.Run(() => new Tools().GetQueryResult(sql, "novaGen")).Result).Length;
        }

        // Chama o tratador de evento (privado) de um formulário, como a interface o chamaria
        public static void Invocar(object form, string metodo, object evento = null)
        {
            // The sender is always null. An async void handler returns to this call at its first
            // await, so use Esperar to wait for the rest.
            form.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { null, evento });
        }

        public static T Campo<T>(object objeto, string nome)
        {
            return (T)objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(objeto);
        }

        // Os formulários do teste continuam no contexto da interface (como no programa), não no do xunit;
        // o teste começa sem os formulários e o erro que um teste anterior tenha deixado
        public static void ContextoDaInterface()
        {
            // The list is copied first because disposing a form removes it from OpenForms during
            // enumeration.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            erroDaInterface = null;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        // Uma exceção não tratada na interface faz o teste falhar com ela (em vez da janela de erro do Mono)
        private static Exception erroDaInterface;

        static Ambiente()
        {
            // ThreadException reports only exceptions raised on the interface thread's message
            // loop. The last one is kept until Esperar throws it.
            Application.ThreadException += (s, e) => erroDaInterface = e.Exception;
        }

        // Processa as mensagens da interface até a condição valer
        public static void Esperar(Func<bool> condicao, int segundos = 60)
        {
            DateTime limite = DateTime.Now.AddSeconds(segundos);
            while (!condicao())
            {
                if (erroDaInterface != null)
                {
                    Exception erro = erroDaInterface;
                    // Cleared before throwing, so the same error does not fail a later wait.
                    erroDaInterface = null;
                    throw new Exception("erro na interface", erro);
                }
                Assert.True(DateTime.Now < limite, "tempo esgotado esperando a interface");
                // Pumping here is what runs posted continuations and the Dialogos timer.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    // Todos os testes rodam numa só thread, como o programa roda seus formulários: o WindowsFormsSynchronizationContext
    // do Mono entrega o que é postado à thread que o usou primeiro, e o Application.DoEvents de outra thread não o
    // processa (sem isto, o xunit passa de uma thread a outra entre os testes). Como na thread da interface do
    // programa, um teste que espera uma Task (.Result) a roda fora dela, com Task.Run
    public class UmaThread : XunitTestFramework
    {
        public UmaThread(IMessageSink diagnosticMessageSink) : base(diagnosticMessageSink) { }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName)
        {
            return new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);
        }

        private class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink) { }

            protected override void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                // Windows Forms needs an STA thread. This thread runs until the task of the xunit
                // run completes.
                Thread thread = new Thread(() =>
                {
                    Fila fila = new Fila();
                    SynchronizationContext.SetSynchronizationContext(fila);
                    using (XunitTestAssemblyRunner runner = new XunitTestAssemblyRunner(TestAssembly, testCases, DiagnosticMessageSink, executionMessageSink, executionOptions))
                        fila.Executar(runner.RunAsync());
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
        }

        // O contexto da thread dos testes: executa, em ordem, o que o xunit posta, até o fim da execução
        private class Fila : SynchronizationContext
        {
            private readonly BlockingCollection<Action> acoes = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                acoes.Add(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                // Copies share this instance, so everything posted lands in the one queue.
                return this;
            }

            public void Executar(Task fim)
            {
                // The 100 ms wait lets the loop notice the end of the run even when nothing is
                // queued.
                while (!fim.IsCompleted)
                    if (acoes.TryTake(out Action acao, 100))
                    {
                        // Restored before each action, because an action may install another
                        // context, as ContextoDaInterface does.
                        SetSynchronizationContext(this);
                        acao();
                    }
            }
        }
    }

    // Ordem das coleções de testes: a coleção "Ultima" depois de todas
    public class Ordem : ITestCollectionOrderer
    {
        public const string Ultima = "Ultima";

        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            // false sorts before true and OrderBy is stable, so the other collections keep their
            // order.
            return collections.OrderBy(c => c.DisplayName == Ultima);
        }
    }

    // Responde as caixas de mensagem (MessageBox) que a interface abre, guardando seus textos,
    // e entrega cada outro formulário aberto (uma vez) a quem o teste indicar
    internal class Dialogos : IDisposable
    {
        public readonly List<string> Mensagens = new List<string>();
        /// <summary>
        /// Ticks on the interface thread only while messages are being pumped, by Esperar or a
        /// modal loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly HashSet<Form> vistos = new HashSet<Form>();

        public Dialogos(Func<string, DialogResult> resposta = null, Action<Form> formulario = null)
        {
            timer.Tick += (s, e) =>
            {
                // vistos.Add returns false for a form already handled, so each form is handled
                // once. The list is copied because handling may close forms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is FileUP2._5.FormPrincipal) && vistos.Add(f)).ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        string texto = Ambiente.Campo<string>(f, "msgbox_text");
                        Mensagens.Add(texto);
                        // Setting DialogResult closes the modal box. Without a callback, the
                        // answer is Yes.
                        f.DialogResult = resposta?.Invoke(texto) ?? DialogResult.Yes;
                    }
                    else if (formulario != null)
                    {
                        // BeginInvoke runs the callback after this tick returns, from the form's
                        // own message loop.
                        f.BeginInvoke(new Action(() => formulario(f)));
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
