/*
 * Runs "Verificar Pasta" with each integration switched on in the seeded configuration. It then
 * checks the resulting lot, the log, and the HTTP calls logged to recebidos.jsonl by host, path
 * and status. Processar creates the input PDFs, opens and runs the main form, and returns only the
 * requests logged during that run. Several tests change a.Config and call a.Salvar, then run
 * Processar again to exercise a second setting.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FileUP.Classes;
using FileUP2._5;
using Xunit;
using ZXing;

namespace FileUP.Tests
{
    // As integrações que processaDocumento chama depois do upload, cada uma contra a rota do seu servidor no stand-in
    public class IntegracoesTests
    {
        /// <summary>
        /// A CT-e key that the Brudam lookup is expected not to find.
        /// </summary>
        private const string ChaveCTeDesconhecida = "35240598765432000110570010000009991000009990";

        // Roda "Verificar Pasta" com os arquivos dados e devolve o lote e o que o stand-in recebeu nesse meio tempo
        internal static (Lote lote, string log, List<dynamic> recebidos) Processar(Ambiente a, params string[] arquivos)
        {
            // Each given name becomes a PDF in the input folder.
            foreach (string arquivo in arquivos)
                Pdfs.Criar(a.Entrada + arquivo, (string)null);
            // Counts earlier entries so only this run's requests are returned; if the file does
            // not exist yet, the count is 0.
            int antes = File.Exists(Ambiente.Run + "/recebidos.jsonl") ? Ambiente.Recebidos().Count : 0;
            string log;
            using (new Dialogos())
            {
                FormPrincipal form = VerificarPastaTests.Abrir();
                log = VerificarPastaTests.VerificarPasta(form);
                form.Dispose();
            }
            // The last lot in Ambiente.Lotes is the one this run produced.
            return (Ambiente.Lotes().Last(), log, Ambiente.Recebidos().Skip(antes).ToList());
        }

        private static Arquivo Do(Lote lote, string chave)
        {
            // Fails if no file, or more than one, has that key.
            return Assert.Single(lote.arquivos, x => x.chave == chave);
        }

        private static int Chamadas(List<dynamic> recebidos, string host, string caminho, int status)
        {
            // The path is matched by prefix, while host and status must match exactly.
            return recebidos.Count(r => (string)r.host == host && ((string)r.caminho).StartsWith(caminho) && (int)r.status == status);
        }

        [Fact]
        public void ESLCloud_CTeNFeOcorrenciasIdFreteECodigoDeBarras()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                // CodOcorrencia "1,2" applies two occurrences, which is why each occurrence route
                // is expected twice.
                c.configESL = new List<ESLCloud> { new ESLCloud { idCliente = 1, tenant = "transportesteste", Token = "esl-token-0001", identificador = "Transportes Teste",
                    Ativo = true, integraIDFrete = true, CodOcorrencia = "1,2", aplicaOcorrencia = true, downloadXML = true } };
            });

            // Besides the NF-e and CT-e keys, "9001" and "BC567" are names that are not keys; they
            // show up as ids in the freight routes.
            var (lote, _, recebidos) = Processar(a, Ambiente.ChaveNFe + ".pdf", Ambiente.ChaveCTe + ".pdf", "9001.pdf", "BC567.pdf");

            Assert.All(lote.arquivos, x => Assert.True(x.processado && x.integrado, x.chave + x.OBS));
            Assert.All(lote.arquivos, x => Assert.Equal(1, Ambiente.Linhas("use comprovantes select * from tbdImagens where idImagem = '" + x.guid + "' and integrado = 1")));
            const string host = "transportesteste.eslcloud.com.br";
            Assert.Equal(1, Chamadas(recebidos, host, "/api/freight_invoice_delivery_receipts", 201));
            Assert.Equal(2, Chamadas(recebidos, host, "/api/invoice_occurrences", 201));
            Assert.Equal(2, Chamadas(recebidos, host, "/api/freight_delivery_receipts", 201));
            Assert.Equal(1, Chamadas(recebidos, host, "/api/v1/freights/9001/delivery_receipts", 201));
            Assert.Equal(2, Chamadas(recebidos, host, "/api/v1/freights/" + Ambiente.ChaveCTe + "/invoice_occurrences", 201));
            Assert.Equal(2, Chamadas(recebidos, host, "/api/v1/freights/9001/invoice_occurrences", 201));
            Assert.Equal(2, Chamadas(recebidos, host, "/api/v1/freights/BC567/invoice_occurrences", 201));
            // With downloadXML on, one logged body must be the XML lookup query for the CT-e key.
            Assert.Contains(recebidos, r => r.corpo is Newtonsoft.Json.Linq.JValue && ((string)r.corpo).StartsWith("select Chave from [XMLTransportes Teste] where Chave = '" + Ambiente.ChaveCTe));
        }

        [Fact]
        public void ESLCloud_CNPJRaizSemConfiguracao()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                // The only ESL entry is for root "98765432". The log must report that root
                // 12345678 has no settings, leaving the NF-e unintegrated while the CT-e still
                // integrates.
                c.configESL = new List<ESLCloud> { new ESLCloud { tenant = "transportesteste", Token = "esl-token-0001", identificador = "Outro", CNPJRaiz = "98765432", Ativo = true } };
            });

            var (lote, log, _) = Processar(a, Ambiente.ChaveNFe + ".pdf", Ambiente.ChaveCTe + ".pdf");

            Assert.Contains("ERRO AO LOCALIZAR AS CONFIGURAÇÕES PARA O CNPJ RAIZ: 12345678", log);
            Assert.False(Do(lote, Ambiente.ChaveNFe).integrado);
            Assert.True(Do(lote, Ambiente.ChaveCTe).integrado);
        }

        [Fact]
        public void SSW_Metodos1e2PorCNPJRaiz()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraSSW = true;
                // The entries differ only by root and metodo: a "*" entry with method 1 and one
                // for root 12345678 with method 2.
                SSW ssw(string raiz, int metodo) => new SSW { cnpjRaizChave = raiz, domain = "TST", username = "pelvilio", password = "ssw-senha", cnpj = "98765432000110", codOcorrencia = "1", metodo = metodo };
                c.configSSW = new List<SSW> { ssw("*", 1), ssw("12345678", 2) };
            });

            var (lote, _, recebidos) = Processar(a, Ambiente.ChaveNFe + ".pdf", Ambiente.ChaveCTe + ".pdf");

            // The NF-e's OBS holds the registration text twice, back to back, while the CT-e's
            // holds it once.
            Assert.Equal("TST - Ocorrência 1 registrada para a NF 1234TST - Ocorrência 1 registrada para a NF 1234", Do(lote, Ambiente.ChaveNFe).OBS);
            Assert.Equal("TST - Ocorrência 1 registrada para a NF 567", Do(lote, Ambiente.ChaveCTe).OBS);
            Assert.All(lote.arquivos, x => Assert.True(x.integrado));
            // Exactly one request to the SSW host carries an extensao field.
            Assert.Equal(1, recebidos.Count(r => (string)r.host == "ssw.inf.br" && r.corpo.extensao != null));
        }

        [Fact]
        public void Brudam_NFeCTeMinutaPorBase64EURL()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraBrudam = true;
                c.leCode39 = true;
                // tipoEnvio 0 is the first run; the later change to 1 is saved before the second
                // run so the reopened form reads it.
                c.brudamConfig = new Brudam { tenant = "transportesteste", tokenFixo = "brudam-token-0001", ocorrencia = 1, tipoEnvio = 0 };
            });

            var (lote, log, _) = Processar(a, Ambiente.ChaveNFe + ".pdf", Ambiente.ChaveCTe + ".pdf", ChaveCTeDesconhecida + ".pdf");

            Assert.Equal("Ocorrência 1 registrada para " + Ambiente.ChaveNFe, Do(lote, Ambiente.ChaveNFe).OBS);
            Assert.Equal("Ocorrência 1 registrada para " + Ambiente.ChaveCTe, Do(lote, Ambiente.ChaveCTe).OBS);
            Assert.StartsWith("CTE NÃO LOCALIZADO NA BASE BRUDAM", Do(lote, ChaveCTeDesconhecida).OBS);
            Assert.False(Do(lote, ChaveCTeDesconhecida).integrado);
            Assert.Contains("ERRO AO INTEGRAR COM O BRUDAM, VERIFIQUE MANUALMENTE!", log);

            a.Config.brudamConfig.tipoEnvio = 1;
            a.Salvar();
            var (porUrl, _, recebidos) = Processar(a, "MIN123.pdf");

            Assert.True(Do(porUrl, "MIN123").integrado);
            // Takes the latest occurrence request, from the MIN123 run, and checks its client CNPJ
            // and the URL sent in place of the file.
            dynamic enviado = recebidos.Last(r => (string)r.caminho == "/api/v1/tracking/ocorrencias").corpo.documentos[0];
            Assert.Equal("33444555000166", (string)enviado.cliente);
            Assert.StartsWith("https://api.docstore.example/file/Transportes%20Teste/MIN123_", (string)enviado.comprovante.url);
        }

        [Fact]
        public void GWCloudIxleDexETranzit()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraGWCloud = true;
                c.configGWCloud = new GWCloud { Usuario = "pelvilio", Senha = "gw-senha", CNPJ = "98765432000110", codigoOcorrencia = "1" };
                c.integraIxleDex = true;
                c.configIxleDex = new List<IxleDex> { new IxleDex { tenant = "ixl-teste", token = "ixl-token-0001", cnpjRaiz = "12345678" } };
                c.integraTranzit = true;
                c.configTranzit = new List<Tranzit> { new Tranzit { usuario = "pelvilio", senha = "tranzit-senha", cnpjRaiz = "12345678" } };
            });

            var (lote, _, recebidos) = Processar(a, Ambiente.ChaveNFe + ".pdf");

            Arquivo arquivo = Do(lote, Ambiente.ChaveNFe);
            Assert.True(arquivo.integrado);
            // Each integration adds its line to OBS, prefixed with CRLF.
            Assert.Equal("\r\nINTEGRADO COM IXLEDEX (ixl-teste)\r\nINTEGRADO COM TRANZIT", arquivo.OBS);
            Assert.Equal(1, Chamadas(recebidos, "ixledex.com.br", "/api/v2/upload/ixl-teste/image", 200));
            Assert.Equal(1, Chamadas(recebidos, "api.delivery-portal.example", "/api/pedidos/comprovante", 201));
            Assert.Equal(1, Chamadas(recebidos, "gwmobile.gwcloud.com.br", "/mobile/tracking/item/picture", 200));
        }

        [Fact]
        public void MOTMSMultiCTeRuntecEGalneto()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraMO = true;
                // Two comma-separated roots send both documents to M.O.; the second half narrows
                // this to one root.
                c.configuracoesMO = new MO_TMS { URL = "https://api.motms.com.br/v1/canhotos", APIKey = "mo-key-0001", cnpjRaiz = "12345678,98765432" };
                c.integraMultiCTe = true;
                c.multiCTe_NFe = new List<MultiCTe_NFe> { new MultiCTe_NFe { tenant = "transportesteste", token = "multi-token-0001", idUsuario = "7", CNPJRaiz = "12345678", usaHttp = true } };
                c.integraRuntec = true;
                c.configRuntec = new Runtec { usarAPI = true, usuarioFTP = "runtec", senhaFTP = "runtec-senha", cnpjTransportadora = "98765432000110", cnpjCliente = "" };
                c.integraGalneto = true;
            });

            var (lote, _, recebidos) = Processar(a, Ambiente.ChaveNFe + ".pdf", Ambiente.ChaveCTe + ".pdf");

            Assert.All(lote.arquivos, x => Assert.True(x.integrado, x.chave));
            Assert.Equal(2, Chamadas(recebidos, "api.motms.com.br", "/v1/canhotos", 201));
            // Pairs are sorted ordinally: the CT-e request carries only chaveCte and the NF-e
            // request only chave.
            Assert.Equal(new[] { Ambiente.ChaveCTe + ":", ":" + Ambiente.ChaveNFe }, recebidos.Where(r => (string)r.host == "api.motms.com.br").Select(r => (string)r.corpo.chaveCte + ":" + (string)r.corpo.chave).OrderBy(k => k, System.StringComparer.Ordinal));
            Assert.Equal(2, Chamadas(recebidos, "api.runtec.com.br", "/v1/comprovantes", 201));
            Assert.Equal(2, Chamadas(recebidos, "transportesteste.multicte.com.br", "/SGT.WebService/NFe.svc", 200));
            Assert.Equal(1, Ambiente.Linhas("select * from tbdDocumentosGalneto where ChaveCTe = '" + Ambiente.ChaveCTe + "' and ChaveNFe = '" + Ambiente.ChaveNFe + "'"));

            // M.O. com uma raiz só (a da NF-e); o CT-e vai só ao Runtec por API, que dá o status
            a.Config.configuracoesMO.cnpjRaiz = "12345678";
            a.Config.configRuntec.cnpjCliente = "98765432";
            a.Config.integraMultiCTe = a.Config.integraGalneto = false;
            a.Salvar();
            var (umaRaiz, _, recebidosUmaRaiz) = Processar(a, Ambiente.ChaveNFe + ".pdf", Ambiente.ChaveCTe + ".pdf");
            Assert.True(Do(umaRaiz, Ambiente.ChaveNFe).integrado);
            // With only the CT-e's root left for Runtec, its status must end as Concluido, while
            // M.O. receives a single request.
            Assert.Equal(FileUP.Classes.Enum.Status.Concluido, Do(umaRaiz, Ambiente.ChaveCTe).status);
            Assert.Equal(1, recebidosUmaRaiz.Count(r => (string)r.host == "api.motms.com.br"));
        }
            /// <summary>
            /// For three tomador variants in brudamCTe, checks which client document Brudam
            /// receives.
            /// </summary>
            [Fact]
        public void Brudam_TomadorDoCTe()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraBrudam = true;
                c.brudamConfig = new Brudam { tenant = "transportesteste", tokenFixo = "brudam-token-0001", ocorrencia = 1, tipoEnvio = 0 };
            });
            // For each tuple (toma, tomaCNPJ, tomaCPF) the brudamCTe row is updated, the CT-e is
            // processed, and the cliente sent is captured.
            string[] clientes = new (string, string, string)[] { ("0", null, null), ("2", "11222333000144", null), ("4", null, "1234567890") }.Select(t =>
            {
                Ambiente.Linhas("update brudamCTe set toma = '" + t.Item1 + "', tomaCNPJ = " + (t.Item2 == null ? "null" : "'" + t.Item2 + "'")
                    + ", tomaCPF = " + (t.Item3 == null ? "null" : "'" + t.Item3 + "'") + " where chave = '" + Ambiente.ChaveCTe + "'");
                var (lote, _, recebidos) = Processar(a, Ambiente.ChaveCTe + ".pdf");
                Assert.True(Do(lote, Ambiente.ChaveCTe).integrado);
                return (string)recebidos.Last(r => (string)r.caminho == "/api/v1/tracking/ocorrencias").corpo.documentos[0].cliente;
            }).ToArray();
            // Afterwards every row is set to toma '3' with no CNPJ or CPF.
            Ambiente.Linhas("update brudamCTe set toma = '3', tomaCNPJ = null, tomaCPF = null");

            // Example: toma "4" with CPF "1234567890" is sent as "01234567890", padded to eleven
            // digits.
            Assert.Equal(new[] { "98765432000110", "11222333000144", "01234567890" }, clientes);
        }

        [Fact]
        public void TrocaCodEAssinaturaNaNuvem()
        {
            Ambiente a = Ambiente.Novo(c =>
            {
                c.usaTrocaCod = true;
                c.campoChave = "Chave";
                c.campoExterno = "NF";
                c.assinaCertificadoNuvem = true;
            });

            // "1235" must be resolved through TrocaCod to a full key and signed, while "77777" is
            // not found and is moved to erros.
            var (lote, log, _) = Processar(a, "1235.pdf", "77777.pdf");

            Arquivo trocado = Do(lote, "35240512345678000190550010000012351000012350");
            Assert.True(trocado.processado && trocado.assinado);
            Assert.True(new Tools().VerifyDocSign(a.Saida + trocado.fileName));
            Assert.Contains("ERRO AO LOCALIZAR O CÓDIGO VIA TROCA COD: False", log);
            Assert.False(Do(lote, "77777").processado);
            Assert.Single(Directory.GetFiles(a.Entrada + "erros"));
        }

        [Fact]
        public void NFServicoDocumentosDiversosCaixaECertificadoPorCNPJRaiz()
        {
            string guid = "0f8fad5b-d9cb-469f-a165-70867728950e";
            Ambiente a = Ambiente.Novo(c =>
            {
                c.integraNFServico = true;
                c.documentosDiversos = true;
                c.importaCaixa = true;
                c.posicaoCaixa = "1";
                c.multiplosCertificados = true;
                c.certificados = new List<Certificado> { new Certificado { cnpjRaiz = "12345678", certificado = Pdfs.CriarCertificado(Pdfs.NovaPasta(), "4321", "EMISSOR 12345678"), senha = "NDMyMQ==" } };
            });
            // QR-code PDFs: an NFS-e URL must become document "JABOATAO_12345", and a bare GUID is
            // handled as a miscellaneous document.
            Pdfs.Criar(BarcodeFormat.QR_CODE, a.Entrada + "jaboatao_CX02_1.pdf", "http://nfse.jaboatao.pe.gov.br/csp/jaboatao/portal/nfsepdfqr.csp?wparam=ABC-12345-XYZ");
            Pdfs.Criar(BarcodeFormat.QR_CODE, a.Entrada + "diverso_CX03_1.pdf", guid);

            // The _CXnn suffix sets the box, as the CX01 check in tbdImagens shows.
            var (lote, _, _) = Processar(a, Ambiente.ChaveNFe + "_CX01_1.pdf", Ambiente.ChaveCTe + "_CX04_1.pdf");

            Assert.True(Do(lote, "JABOATAO_12345").processado);
            Assert.True(Do(lote, guid).processado);
            Arquivo nfe = Do(lote, Ambiente.ChaveNFe);
            // The NF-e must be signed with the certificate for its root, whose name contains
            // "EMISSOR 12345678". The CT-e must fall back to the default certificate.
            Assert.Contains("EMISSOR 12345678", System.Text.Encoding.ASCII.GetString(Assinatura(a.Saida + nfe.fileName)));
            Assert.Contains("FileUP Teste", System.Text.Encoding.ASCII.GetString(Assinatura(a.Saida + Do(lote, Ambiente.ChaveCTe).fileName)));
            // Signing by root must leave the default certificadoPFX in config.json unchanged.
            Assert.Equal(a.Config.certificadoPFX, ConfiguracoesTests.Salva().certificadoPFX);
            Assert.Equal(1, Ambiente.Linhas("select * from tbdImagens where idImagem = '" + nfe.guid + "' and caixa = 'CX01'"));
        }

        // Os bytes da assinatura PKCS#7 gravada no /Contents do PDF
        private static byte[] Assinatura(string pdf)
        {
            string texto = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
            // Takes the first hex string following /Contents in the PDF text.
            string hex = System.Text.RegularExpressions.Regex.Match(texto, @"/Contents\s*<([0-9A-Fa-f]+)>").Groups[1].Value;
            // Converts each pair of hex digits into a byte, e.g. "3082" gives 0x30, 0x82; an odd
            // trailing digit is dropped.
            return Enumerable.Range(0, hex.Length / 2).Select(i => System.Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
