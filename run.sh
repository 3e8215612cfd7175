#!/bin/bash
# bash run.sh start: builds and serves the pages on http://127.0.0.1:8080/
# bash run.sh test:  installs what is missing, loads the schema, builds and runs the tests
set -e
cd "$(dirname "$0")"

install() {
	missing=""
	for package in mono-devel mariadb-server mono-fastcgi-server4 nginx-light; do
		dpkg -s $package > /dev/null 2>&1 || missing="$missing $package"
	done
	if [ -n "$missing" ]; then
		apt-get update -q
		DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
	fi
}

database() {
	if ! mysqladmin ping --silent 2> /dev/null; then
		mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
		mysqld_safe > /tmp/zentatro-mysqld.log 2>&1 &
		for i in $(seq 60); do mysqladmin ping --silent 2> /dev/null && break; sleep 1; done
	fi
	mysql < src/App_Data/gcm.sql
}

case "$1" in
	start)
		install
		database
		dotnet build src/zentatro.csproj
		pkill -f fastcgi-mono-server4 || true
		[ -f /tmp/zentatro-nginx.pid ] && kill "$(cat /tmp/zentatro-nginx.pid)" 2> /dev/null || true
		nohup fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 > /tmp/zentatro-fastcgi.log 2>&1 &
		nginx -c "$PWD/nginx.conf"
		for page in Listagem_de_Fornecedores Almoxarifado___Listagem Controle_de_Estoque___Consulta Listagem_Geral_de_Fornecedores; do
			echo "http://127.0.0.1:8080/$page.aspx"
		done
		;;
	test)
		install
		database
		dotnet test tests/zentatro.Tests
		;;
	*)
		echo "usage: bash run.sh start|test" >&2
		exit 2
		;;
esac
