// Stand-in for the SMTP servers of FENLETEC's e-mail (Classes/Internet/Mail.cs): the notary's
// office server and the built-in account's host smtp.mail.example. It offers STARTTLS with the
// certificate that scripts/smtp makes, accepts any login, and saves each mail it receives, as
// it came, to a .eml file in the folder given.
// Usage: node serwer.js PORT FOLDER KEY CERT
const fs = require('fs');
const path = require('path');
const { SMTPServer } = require('smtp-server');

const [port, folder, key, cert] = process.argv.slice(2);
fs.mkdirSync(folder, { recursive: true });
let numer = 0;

const opcje = {
    key: fs.readFileSync(key),
    cert: fs.readFileSync(cert),
    // Mono's SmtpClient starts TLS as version 1.0, which OpenSSL 3 refuses at its default level.
    ciphers: 'DEFAULT@SECLEVEL=0',
    authOptional: true,
    authMethods: ['PLAIN', 'LOGIN'],
    onAuth(auth, session, callback) {
        callback(null, { user: auth.username });
    },
    onData(stream, session, callback) {
        const czesci = [];
        stream.on('data', c => czesci.push(c));
        stream.on('end', () => {
            const plik = path.join(folder, Date.now() + '-' + process.pid + '-' + (++numer) + '.eml');
            fs.writeFile(plik, Buffer.concat(czesci), callback);
        });
    }
};
// Both loopback addresses, since "localhost" may resolve to either.
for (const adres of ['127.0.0.1', '::1']) {
    const server = new SMTPServer(opcje);
    server.on('error', e => console.error(e.message));
    server.listen(Number(port), adres);
}
