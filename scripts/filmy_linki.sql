-- Stand-in for the vendor's service database with the help-video links (FilmyLinki): the
-- database fenletec_serwis on the local MariaDB, table filmy_linki, rows written by hand.
-- scripts/db loads it on every start; a second load keeps the rows as they are.
CREATE DATABASE IF NOT EXISTS fenletec_serwis CHARACTER SET utf8mb4;
CREATE TABLE IF NOT EXISTS fenletec_serwis.filmy_linki (
  obiekt varchar(200) NOT NULL,
  opis varchar(255) NOT NULL DEFAULT '',
  link varchar(255) NOT NULL DEFAULT '',
  data date NOT NULL,
  PRIMARY KEY (obiekt, data)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
INSERT IGNORE INTO fenletec_serwis.filmy_linki (obiekt, opis, link, data) VALUES
  ('FENLETEC.MainForm', 'Okno główne: menu i wspólne okna', 'https://video.example/pomoc/okno-glowne', '2024-01-15'),
  ('FENLETEC.Classes.DataBase.KursEuro', 'Kursy EUR/USD: miesiąc, dodawanie i puste dni', 'https://video.example/pomoc/kursy-walut', '2024-02-01'),
  ('FENLETEC.Classes.Balance', 'Suma dnia', 'https://video.example/pomoc/suma-dnia', '2024-02-20');
