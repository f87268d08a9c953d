SITE = $(CURDIR)/src/EvreTixCMS
DB = $(SITE)/App_Data/EvreTix.db
START = mkdir -p obj; \
	fastcgi-mono-server4 /applications=/:$(SITE) /socket=tcp:127.0.0.1:9000 & f=$$!; \
	nginx -p $(CURDIR)/obj/ -c $(CURDIR)/nginx.conf & n=$$!

.PHONY: build db run test

build:
	mkdir -p $(SITE)/bin
	mcs -target:library -out:$(SITE)/bin/EvreTix.dll -r:System.Web -r:System.Data -r:System.Configuration -r:Mono.Data.Sqlite src/EvreTix/*.cs

db:
	rm -f $(DB)
	$(MAKE) --no-print-directory $(DB)

$(DB):
	sqlite3 $(DB) < $(SITE)/App_Data/EvreTix.sql

run: build $(DB)
	$(START); trap 'kill $$f $$n 2>/dev/null' EXIT INT TERM; wait $$n

test: build db
	$(START); dotnet test tests/EvreTix.Tests; s=$$?; kill $$f $$n; exit $$s
