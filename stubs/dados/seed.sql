-- Estado inicial do stand-in dos servidores (SQLite). Um tenant v1 (DadosLegado, base novaGen)
-- e um tenant v2 (tbdTenants/tbdDados, base Comprovantes).

create table apiKeys (chave text primary key);
insert into apiKeys values ('API_KEY_PLACEHOLDER'), ('YOUR_API_KEY'), ('CONFIG_API_KEY_PLACEHOLDER');

-- serviço de login (Supabase)
create table authConfig (apikey text);
insert into authConfig values ('SUPABASE_ANON_KEY_PLACEHOLDER');
create table usuarios (id text primary key, email text, nome text, refresh_token text);
insert into usuarios values ('7f1c2a9e-0000-4000-8000-000000000001', 'suporte@pelvilio.example', 'Suporte Pelvilio', 'refresh-suporte-0001');
create table tokens (token text primary key, email text, expira real);

-- tenant v1
create table DadosLegado (Chave text, NF text, Serie text, Rem text, CNPJRem text, Dest text, CNPJDest text, NFs text, CodExterno text);
insert into DadosLegado values ('41240511222333000144550020000008901000008900', '890', '2', 'Legado Indústria', '11222333000144', 'Cliente Legado', '44555666000177', '', 'L-890');

-- tenant v2
create table tbdTenants (tenantName text, tenantIdentifier text primary key);
insert into tbdTenants values ('Transportes Teste', '5b0e8f3a-2c71-4d1e-9a57-0c6f1d2e3b4a');
create table tbdDados (Chave text, NF text, Serie text, Rem text, CNPJRem text, Dest text, CNPJDest text, NFs text, DtEmissao text, tenantIdentifier text);
insert into tbdDados values
 ('35240512345678000190550010000012341000012345', '1234', '1', 'Indústria Exemplo', '12345678000190', 'Mercado Central', '33444555000166', '', '2024-05-10', '5b0e8f3a-2c71-4d1e-9a57-0c6f1d2e3b4a'),
 ('35240522333444000155550010000012341000012346', '1234', '1', 'Distribuidora Sul', '22333444000155', 'Loja Norte', '55666777000188', '', '2024-05-10', '5b0e8f3a-2c71-4d1e-9a57-0c6f1d2e3b4a'),
 ('35240512345678000190550010000012351000012350', '1235', '1', 'Indústria Exemplo', '12345678000190', 'Loja Norte', '55666777000188', '', '2024-05-10', '5b0e8f3a-2c71-4d1e-9a57-0c6f1d2e3b4a'),
 ('35240598765432000110570010000005671000005672', '567', '1', 'Transportes Teste', '98765432000110', 'Mercado Central', '33444555000166', '35240512345678000190550010000012341000012345', '2024-05-11', '5b0e8f3a-2c71-4d1e-9a57-0c6f1d2e3b4a');

create table tbdImagens (idImagem text primary key, tenant text, chave text, nomeArquivo text, endArquivo text, caixa text, loteIdentifier text, userID text,
  fileSize integer, dtEntrega text, isDevolucao integer, integrado integer, dtCadastro text);

-- ESL Cloud (subdomínio = tenant)
create table tbdConfigESLCloud (idCliente integer, tenant text, Token text, LastID integer, pastaSaida text, identificador text, Ativo integer,
  integraIDFrete integer, CNPJRaiz text, CodOcorrencia text, aplicaOcorrencia integer, alteraDataEntrega integer, downloadXML integer);
insert into tbdConfigESLCloud values (1, 'transportesteste', 'esl-token-0001', 0, '', 'Transportes Teste', 1, 1, null, '1', 0, 0, 0);

create table tbdConfigSSW (tenantIdentifier text, cnpjRaizChave text, domain text, username text, password text, cnpj text, codOcorrencia text, metodo integer);
insert into tbdConfigSSW values ('5b0e8f3a-2c71-4d1e-9a57-0c6f1d2e3b4a', '*', 'TST', 'pelvilio', 'ssw-senha', '98765432000110', '1', 2);

-- certificados na nuvem (IxleDex), por tenant
create table certificados (id text primary key, tenantIdentifier text, name text, subject text, issuer text, validUntil text, cnpjCompleto text,
  cnpjRaiz text, isActive integer, isDefault integer);
insert into certificados values ('c0a80101-0000-4000-8000-00000000c001', '5b0e8f3a-2c71-4d1e-9a57-0c6f1d2e3b4a', 'TRANSPORTES TESTE LTDA',
  'CN=TRANSPORTES TESTE LTDA:98765432000110', 'CN=AC Teste', '2030-12-31T23:59:59', '98765432000110', '98765432', 1, 1);

-- IxleDex, GW Cloud e Tranzit: credenciais dos clientes
create table ixledexTokens (tenant text, token text);
insert into ixledexTokens values ('ixl-teste', 'ixl-token-0001');
create table gwUsuarios (cnpj text, login text, pass text);
insert into gwUsuarios values ('98765432000110', 'pelvilio', 'gw-senha');
create table tranzitUsuarios (usuario text, senha text);
insert into tranzitUsuarios values ('pelvilio', 'tranzit-senha');

-- o que a API central recebe: e-mails transacionais e lotes
create table emails (id integer primary key autoincrement, para text, assunto text, html text, dtEnvio text);
create table lotes (loteIdentifier text primary key, loteID integer, tenant text, usuario text, arquivos text, dtCadastro text);

-- Brudam (subdomínio = tenant): token fixo, CT-es com o tomador (toma 0..3 = toma3; 4 = toma4) e minutas
create table brudamConfig (tenant text, token text);
insert into brudamConfig values ('transportesteste', 'brudam-token-0001');
create table brudamCTe (chave text primary key, toma text, tomaCNPJ text, tomaCPF text);
insert into brudamCTe values ('35240598765432000110570010000005671000005672', '3', null, null);
create table brudamMinutas (codigo text primary key, nDocEmit text, tomaNDoc text);
insert into brudamMinutas values ('MIN123', '98765432000110', '33444555000166');

-- ESL Cloud: fretes com id e código de barras; XML dos CT-es do tenant (validaXML)
create table eslFretes (tenant text, id integer, cte_key text, barcode text);
insert into eslFretes values ('transportesteste', 9001, '35240598765432000110570010000005671000005672', 'BC567');
create table [XMLTransportes Teste] (Chave text);

-- MultiCTe, M.O. TMS, Runtec e Galneto
create table multicteTokens (tenant text, token text);
insert into multicteTokens values ('transportesteste', 'multi-token-0001');
create table moConfig (apikey text, cnpjRaiz text);
insert into moConfig values ('mo-key-0001', '12345678'), ('mo-key-0001', '98765432');
create table runtecUsuarios (usuario text, senha text, cnpjTransportadora text);
insert into runtecUsuarios values ('runtec', 'runtec-senha', '98765432000110');
create table tbdDocumentosGalneto (ChaveCTe text, ChaveNFe text, nomeArquivo text, dtCadastro text);
