# Serwer SMTP do testu (aiosmtpd): STARTTLS i AUTH, hasło przyjęte tylko w połączeniu szyfrowanym.
# Użycie: smtp_tls.py port cert.pem key.pem folder_poczty
import ssl, sys, threading
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

strPort, strCert, strKey, strMailDir = sys.argv[1:5]
oContext = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
oContext.load_cert_chain(strCert, strKey)


def Authenticate(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=session.ssl is not None and auth_data.login == b"licencje" and auth_data.password == b"haslo")


Controller(Mailbox(strMailDir), hostname="127.0.0.1", port=int(strPort), tls_context=oContext,
           authenticator=Authenticate, auth_required=True, auth_require_tls=False).start()
threading.Event().wait()
