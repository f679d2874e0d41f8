# Sourced by stubs/ambiente.sh: Debian's openssh-server on 127.0.0.1 as the SFTP server of the Runtec integration
# (its address is a setting of the config) and of EasyDoc (FILEUP_EASYDOC_SFTP). SFTP only, jailed in /srv/fileup-sftp:
# user runtec, password runtec-senha (its prod/ folder receives the files); the EasyDoc users crm (crm-senha) and
# lanveren (lanveren-senha), whose files arrive in home/sftp-user/. Needs root and /usr/sbin/sshd; exports FILEUP_SFTP.
if [ "$(id -u)" = 0 ] && [ -x /usr/sbin/sshd ]; then
  getent group easydoc > /dev/null || groupadd easydoc
  for usuario in runtec crm lanveren; do
    id $usuario > /dev/null 2>&1 || useradd -M -d / -s /usr/sbin/nologin $usuario
  done
  usermod -a -G easydoc crm && usermod -a -G easydoc lanveren
  printf 'runtec:runtec-senha\ncrm:crm-senha\nlanveren:lanveren-senha\n' | chpasswd
  mkdir -p /run/sshd /srv/fileup-sftp/prod /srv/fileup-sftp/home/sftp-user
  chown root:root /srv/fileup-sftp && chmod 755 /srv/fileup-sftp && chown runtec /srv/fileup-sftp/prod
  chown root:easydoc /srv/fileup-sftp/home/sftp-user && chmod 775 /srv/fileup-sftp/home/sftp-user
  [ -f "$run/ssh_host_key" ] || ssh-keygen -q -t ed25519 -N "" -f "$run/ssh_host_key"
  sftp_porta=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
  cat > "$run/sshd_config" <<FIM
ListenAddress 127.0.0.1
Port $sftp_porta
HostKey $run/ssh_host_key
PidFile $run/sshd.pid
PasswordAuthentication yes
KbdInteractiveAuthentication no
UsePAM yes
AllowUsers runtec crm lanveren
Subsystem sftp internal-sftp
ForceCommand internal-sftp
ChrootDirectory /srv/fileup-sftp
AllowTcpForwarding no
FIM
  /usr/sbin/sshd -f "$run/sshd_config" -E "$run/sshd.log"
  trap 'kill $servidor_pid $ftp_pid $sql_pid $(cat "$run/sshd.pid" 2> /dev/null) 2> /dev/null' EXIT
  export FILEUP_SFTP=127.0.0.1:$sftp_porta FILEUP_EASYDOC_SFTP=127.0.0.1:$sftp_porta
fi
