-- Banco do stand-in do SQL Server (stubs/sqlserver.py): as tabelas que ESL Desktop e WayOut usam
create table PelviLioumentos (ChaveAcesso text, TipoDocumento integer, Data text, URL text, nomeArquivo text);
create table tbdMovimentoComprovante (id_MovimentoComprovante integer primary key, id_Movimento integer, ds_Arquivo text,
    ds_NomeArquivo text, ds_ExtensaoArquivo text, dt_Criacao text, ds_UsuarioCadastro text, tp_Documento text);
-- a view do ESL Desktop, aqui uma tabela: o movimento de cada NF-e / CT-e
create table vw_pelvilio_fileup (id_Movimento integer, ChaveNFe text, ChaveCTe text);
insert into vw_pelvilio_fileup values (9063, '35240512345678000190550010000012341000012345', null);
insert into vw_pelvilio_fileup values (9071, null, '35240598765432000110570010000005671000005672');
