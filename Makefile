SOURCES = $(shell find src -name '*.cs' -not -path 'src/node_modules/*')

all: src/bin/Program.dll src/node_modules

src/bin/Program.dll: $(SOURCES)
	mkdir -p src/bin
	mcs -t:library -out:$@ -r:System.Web -r:System.Data -r:System.Configuration $(SOURCES)

src/node_modules: src/package.json
	cd src && npm install

run: all
	./serve db/sample.sql

test: all
	./serve db/sample.sql & pid=$$!; tests/approval.sh; status=$$?; kill $$pid; wait $$pid; exit $$status

.PHONY: all run test
